/*
 * Holds the current phone authorisation status and, each time it is set, derives the notice's
 * text, its visibility and its request link from it. Setting AuthorizeStatus is how the display
 * changes. The setter stores the value, redraws, and then raises AuthorizeStatusChangedEvent. A
 * click on the request link only raises AuthorizeRequireEvent; the status itself changes only when
 * the owner sets it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MessageCenterUI.View.SimpleControls
{
    /// <summary>
    /// SyncNotify.xaml 的交互逻辑. Tells the user where the phone's authorisation stands and
    /// offers to request it.
    /// </summary>
    public partial class SyncNotify : UserControl
    {
        /// <summary>
        /// Raised with this control as sender when the request link is pressed.
        /// </summary>
        public delegate void AuthorizeRequireEventHandler(object sender);
        public event AuthorizeRequireEventHandler AuthorizeRequireEvent;
        /// <summary>
        /// Carries the status just set. It is raised even when the new value equals the old one,
        /// because the setter never compares them.
        /// </summary>
        public delegate void AuthorizeStatusChangedEventHandler(object sender, ConstDefine.PHONE_AUTHORIZE_STATUS status);
        public event AuthorizeStatusChangedEventHandler AuthorizeStatusChangedEvent;

        /// <summary>
        /// Starts at NONE. A field initializer does not run the setter, so the control keeps its
        /// XAML appearance until the first assignment.
        /// </summary>
        private ConstDefine.PHONE_AUTHORIZE_STATUS authorize_status = ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_NONE;

        public SyncNotify()
        {
            InitializeComponent();
        }

        /// <summary>
        /// START offers the request; the waiting and failed states say so; none and the successful
        /// states hide the notice. Every change is announced.
        /// </summary>
        public ConstDefine.PHONE_AUTHORIZE_STATUS AuthorizeStatus
        {
            get
            {
                return this.authorize_status;
            }
            set
            {
                // Stored first, so the getter already returns the new value inside handlers of the
                // event raised at the end.
                this.authorize_status = value;
                string key = null;
                switch (value)
                {
                    case ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_START:
                        key = "IDS_MESSAGE_TIPS_AUTHORIZE_PROMPT";
                        break;
                    // SHOW_INFO shows the same waiting text as WAITING.
                    case ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_SHOW_INFO:
                    case ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_WAITING:
                        key = "IDS_MESSAGE_TIPS_AUTHORIZE_WAITING";
                        break;
                    // FAIL and FAIL_COMPLETE share one text, and neither shows the request link.
                    case ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_FAIL:
                    case ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_FAIL_COMPLETE:
                        key = "IDS_MESSAGE_TIPS_AUTHORIZE_FAIL";
                        break;
                    default:
                        break;
                }
                // Without a key, the old text stays in place but the control collapses.
                if (key != null)
                {
                    this.txtStatus.SetResourceReference(TextBlock.TextProperty, key);
                }
                this.Visibility = (key == null) ? Visibility.Collapsed : Visibility.Visible;
                // Example: WAITING shows its text with no link; of all the cases, only START shows
                // the link.
                this.txtAuthorize.Visibility = (value == ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_START) ? Visibility.Visible : Visibility.Collapsed;
                // Raised after the display is updated, on the same thread as the caller of the
                // setter.
                AuthorizeStatusChangedEvent?.Invoke(this, value);
            }
        }

        private void txtAuthorize_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            AuthorizeRequireEvent?.Invoke(this);
        }
    }
}
