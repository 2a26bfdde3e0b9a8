/*
 * Copies whether phone click is enabled out of its IPC struct, whose field is spelled
 * PhoneCLickEnable.
 */
namespace MessageCenterUI.Model
{
    public class PhoneClickEnableMessage
    {
        public bool PhoneClickEnable { get; set; }

        public void CopyFromPhoneCLickEnable_IPC(ConstDefine.PhoneCLickEnable_IPC message)
        {
            this.PhoneClickEnable = message.PhoneCLickEnable;
        }
    }
}
