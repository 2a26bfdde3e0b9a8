/*
 * Copies the notification ability reported over IPC into a plain object.
 */
namespace MessageCenterUI.Model
{
    public class NotifyAbilityMessage
    {
        public ConstDefine.NOTIFY_ABILITY NotifyAbility { get; set; }

        public void CopyFromNotifyAbilityMessage_IPC(ConstDefine.NotifyAbilityMessage_IPC message)
        {
            this.NotifyAbility = message.NotifyAbility;
        }
    }
}
