/*
 * Copies the pad's status out of its IPC message into a plain object.
 */
namespace MessageCenterUI.Model
{
    public class PadStatusMessage
    {
        public ConstDefine.PadStatus Status { get; set; }

        public void CopyFromPadStatusMessageIPC(ConstDefine.PadStatusIPCMessage message)
        {
            this.Status = message.Status;
        }
    }
}
