/*
 * Copies the result of a phone authorization out of its IPC struct: which kind of authorization it
 * was and its status.
 */
namespace MessageCenterUI.Model
{
    public class PhoneAuthorizeResult
    {
        public ConstDefine.PHONE_AUTHORIZE_TYPE SyncType { get; set; }
        public ConstDefine.PHONE_AUTHORIZE_STATUS SyncStatus { get; set; }

        public void CopyFromSyncAuthorizeResult_IPC(ConstDefine.PhoneAuthorizeResult_IPC message)
        {
            this.SyncType = message.SyncType;
            this.SyncStatus = message.SyncStatus;
        }
    }
}
