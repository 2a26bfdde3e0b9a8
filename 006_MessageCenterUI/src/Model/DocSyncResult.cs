/*
 * Copies the status of a document sync out of its IPC struct.
 */
namespace MessageCenterUI.Model
{
    public class DocSyncResult
    {
        public ConstDefine.DOC_SYNC_STATUS Status { get; set; }

        public void CopyFromDocSyncResult_IPC(ConstDefine.DocSyncResult_IPC message)
        {
            this.Status = message.Status;
        }
    }
}
