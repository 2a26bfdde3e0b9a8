/*
 * Holds one recent document, filled from either a full record or an update. Both copies set the
 * same six fields in the same way.
 */
namespace MessageCenterUI.Model
{
    /// <summary>
    /// A recent document. DocTimestamp is in seconds, so it compares directly with
    /// DateTimeTools.GetNowZeroTimestampWithSec; the records send milliseconds.
    /// </summary>
    public class DocMessage
    {
        public int Index { get; set; }
        public long DocTimestamp { get; set; }
        public uint Progress { get; set; }
        public string FilePath { get; set; }
        public string Origin { get; set; }
        public string OriginIcon { get; set; }

        public void CopyFromDocMessage_IPC(ConstDefine.DocMessage_IPC message)
        {
            this.Index = message.Index;
            // Integer division drops the milliseconds. For example, 12345678 becomes 12345, so any
            // time within that second compares equal to it.
            this.DocTimestamp = message.DocTimestamp / 1000;
            this.Progress = message.Progress;
            this.FilePath = message.FilePath;
            this.Origin = message.Origin;
            this.OriginIcon = message.OriginIcon;
        }

        public void CopyFromDocUpdate_IPC(ConstDefine.DocUpdate_IPC message)
        {
            this.Index = message.Index;
            // This uses the same conversion as the full record, so an update and the record it
            // replaces keep their timestamps in the same unit.
            this.DocTimestamp = message.DocTimestamp / 1000;
            this.Progress = message.Progress;
            this.FilePath = message.FilePath;
            this.Origin = message.Origin;
            this.OriginIcon = message.OriginIcon;
        }
    }
}
