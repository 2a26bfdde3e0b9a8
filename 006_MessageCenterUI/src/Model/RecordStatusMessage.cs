/*
 * Holds whether recording is running, copied from its IPC record on each update.
 */
namespace MessageCenterUI.Model
{
    public class RecordStatusMessage
    {
        public bool IsRecording { get; set; }

        public void CopyFromRecordStatusMessage_IPC(ConstDefine.RecordStatusMessage_IPC message)
        {
            this.IsRecording = message.IsRecording;
        }
    }
}
