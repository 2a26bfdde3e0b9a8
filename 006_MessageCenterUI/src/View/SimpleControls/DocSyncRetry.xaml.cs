/*
 * Maps a document-sync status onto one status line and two clickable links, and turns clicks on
 * those links into events for the owner. The owner calls SetDocSyncStatus with each new status,
 * and the control's visibility, its text resource and which link shows all follow from that one
 * value. A click on a link raises its event with only the control itself as sender.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MessageCenterUI.View.SimpleControls
{
    /// <summary>
    /// DocSyncRetry.xaml 的交互逻辑. Shows the result of the phone's document sync, with a retry
    /// after a failure and a refresh after a success.
    /// </summary>
    public partial class DocSyncRetry : UserControl
    {
        /// <summary>
        /// Raised with this control as sender when the retry link is pressed; with no subscriber
        /// the click is dropped.
        /// </summary>
        public delegate void DocSyncRetryEventHandler(object sender);
        public event DocSyncRetryEventHandler DocSyncRetryEvent;
        /// <summary>
        /// Raised in the same way from the refresh link, which is made visible only for SUCCESS.
        /// </summary>
        public delegate void DocSyncRefreshEventHandler(object sender);
        public event DocSyncRefreshEventHandler DocSyncRefreshEvent;

        public DocSyncRetry()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DOC_SYNC_STATUS_NONE hides the control.
        /// </summary>
        public void SetDocSyncStatus(ConstDefine.DOC_SYNC_STATUS status)
        {
            // Stays null for any status that has no text, and the steps below read a null key as
            // hiding the whole control.
            string key = null;
            switch (status)
            {
                case ConstDefine.DOC_SYNC_STATUS.DOC_SYNC_STATUS_SUCCESS:
                    key = "IDS_MESSAGE_TIPS_DOC_SYNC_SUCCESS";
                    break;
                case ConstDefine.DOC_SYNC_STATUS.DOC_SYNC_STATUS_FAIL:
                    key = "IDS_MESSAGE_TIPS_DOC_SYNC_FAIL";
                    break;
                case ConstDefine.DOC_SYNC_STATUS.DOC_SYNC_STATUS_FAIL_CANCEL:
                    key = "IDS_MESSAGE_TIPS_DOC_SYNC_CANCEL";
                    break;
                case ConstDefine.DOC_SYNC_STATUS.DOC_SYNC_STATUS_UNSUPPORT:
                    key = "IDS_MESSAGE_TIPS_DOC_SYNC_UNSUPPORT";
                    break;
                // Every other status, NONE included, leaves key null.
                default:
                    break;
            }
            // With no key, the previous text is kept rather than cleared, though the control is
            // collapsed anyway. SetResourceReference keeps the text tied to the resource, so the
            // text follows later changes to that resource.
            if (key != null)
            {
                this.txtStatus.SetResourceReference(TextBlock.TextProperty, key);
            }
            this.Visibility = (key == null) ? Visibility.Collapsed : Visibility.Visible;
            // Example: UNSUPPORT shows its text but neither link, SUCCESS shows refresh only, and
            // FAIL or FAIL_CANCEL shows retry only.
            this.txtRefresh.Visibility = (status == ConstDefine.DOC_SYNC_STATUS.DOC_SYNC_STATUS_SUCCESS) ? Visibility.Visible : Visibility.Collapsed;
            this.txtRetry.Visibility = (status == ConstDefine.DOC_SYNC_STATUS.DOC_SYNC_STATUS_FAIL || status == ConstDefine.DOC_SYNC_STATUS.DOC_SYNC_STATUS_FAIL_CANCEL) ? Visibility.Visible : Visibility.Collapsed;
        }

        private void txtRetry_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DocSyncRetryEvent?.Invoke(this);
        }

        private void txtRefresh_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DocSyncRefreshEvent?.Invoke(this);
        }
    }
}
