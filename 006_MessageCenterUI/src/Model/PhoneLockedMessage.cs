/*
 * Holds the phone's lock status, copied from its IPC record by CopyFromPhoneLockedMessage_IPC.
 */
namespace MessageCenterUI.Model
{
    public class PhoneLockedMessage
    {
        public ConstDefine.PHONE_LOCKED_STATUS PhoneLocked { get; set; }

        public void CopyFromPhoneLockedMessage_IPC(ConstDefine.PhoneLocked_IPC message)
        {
            this.PhoneLocked = message.PhoneLocked;
        }
    }
}
