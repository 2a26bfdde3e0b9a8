/*
 * Holds the phone's status, copied field for field from its IPC record on each update.
 */
namespace MessageCenterUI.Model
{
    public class PhoneStatusMessage
    {
        public ConstDefine.PHONE_STATUS Status { get; set; }

        public void CopyFromPhoneStatusMessage_IPC(ConstDefine.PhoneStatusMessage_IPC message)
        {
            this.Status = message.Status;
        }
    }
}
