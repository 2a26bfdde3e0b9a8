/*
 * Copies the user account status out of its IPC struct into a plain object.
 */
namespace MessageCenterUI.Model
{
    public class AccountStatusMessage
    {
        public ConstDefine.USER_ACCOUNT_STATUS UserAccountStatus { get; set; }

        public void CopyFromAccountStatus_IPC(ConstDefine.AccountStatus_IPC message)
        {
            this.UserAccountStatus = message.UserAccountStatus;
        }
    }
}
