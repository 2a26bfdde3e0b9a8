/*
 * Holds the screen-cast status, copied from its IPC record by the copy method below.
 */
namespace MessageCenterUI.Model
{
    public class ScreenCastStatusMessage
    {
        public ConstDefine.SCREEN_CAST_STATUS Status { get; set; }

        public void CopyFromPhoneStatusMessage_IPC(ConstDefine.ScreenCastStatusMessage_IPC message)
        {
            this.Status = message.Status;
        }
    }
}
