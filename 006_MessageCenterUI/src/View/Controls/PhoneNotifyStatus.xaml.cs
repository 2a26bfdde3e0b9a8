/*
 * Shows one of five status grids for phone notifications (lock, sync, empty, login or different
 * account), chosen by the integer dependency property PhoneNotifyStatusShow. Each change of the
 * property goes through the static changed callback to PhoneNotifyStatusShowChanged, which makes
 * one grid visible and collapses the rest. A value that matches no ConstDefine show constant
 * collapses all five. The sync and account clicks each send a command string through
 * CommonTools.SendOpenHicenter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MessageCenterUI.Common;

////////////////////////////////////////////////////////////////////////////////////
////
//// PhoneNotifyStatus.xaml.cs
////
//// The notification tip of phone status.
////
////////////////////////////////////////////////////////////////////////////////////

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// PhoneNotifyStatus.xaml 的交互逻辑
    /// </summary>
    public partial class PhoneNotifyStatus : UserControl
    {
        ////////////////////////////////////////////////////////////
        //// properties use for bind.

        public int PhoneNotifyStatusShow
        {
            // Setting this from code or a binding runs the changed callback, which switches the
            // visible grid.
            get { return (int)GetValue(PhoneNotifyStatusShowProperty); }
            set { SetValue(PhoneNotifyStatusShowProperty, value); }
        }

        ////////////////////////////////////////////////////////////
        //// Register dependency propertys.

        public static readonly DependencyProperty PhoneNotifyStatusShowProperty = DependencyProperty.Register("PhoneNotifyStatusShow", typeof(int), typeof(PhoneNotifyStatus), new PropertyMetadata(0, new PropertyChangedCallback(PhoneNotifyStatusShowChangedCallback)));
        
        /// <summary>
        /// WPF calls this only on a real value change, not for the default 0, so the grids keep
        /// their XAML visibility until a value is set. The cast holds because the property is
        /// registered on PhoneNotifyStatus.
        /// </summary>
        private static void PhoneNotifyStatusShowChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as PhoneNotifyStatus).PhoneNotifyStatusShowChanged((int)e.NewValue);
        }

        ////////////////////////////////////////////////////////////
        //// Logic

        public PhoneNotifyStatus()
        {
            InitializeComponent();
        }

        private void PhoneNotifyStatusShowChanged(int phone_notify_status_show)
        {
            // Each branch sets all five grids so that no earlier state stays visible. The order of
            // the assignments within a branch has no effect.
            if (phone_notify_status_show == ConstDefine.SHOW_LOCK)
            {
                this.gridLock.Visibility = Visibility.Visible;
                this.gridSync.Visibility = Visibility.Collapsed;
                this.gridAccount.Visibility = Visibility.Collapsed;
                this.gridDifferentAccount.Visibility = Visibility.Collapsed;
                this.gridEmpty.Visibility = Visibility.Collapsed;
            }
            else if (phone_notify_status_show == ConstDefine.SHOW_SYNC)
            {
                this.gridLock.Visibility = Visibility.Collapsed;
                this.gridSync.Visibility = Visibility.Visible;
                this.gridAccount.Visibility = Visibility.Collapsed;
                this.gridDifferentAccount.Visibility = Visibility.Collapsed;
                this.gridEmpty.Visibility = Visibility.Collapsed;
            }
            else if (phone_notify_status_show == ConstDefine.SHOW_EMPTY)
            {
                this.gridLock.Visibility = Visibility.Collapsed;
                this.gridSync.Visibility = Visibility.Collapsed;
                this.gridAccount.Visibility = Visibility.Collapsed;
                this.gridDifferentAccount.Visibility = Visibility.Collapsed;
                this.gridEmpty.Visibility = Visibility.Visible;
            }
            else if (phone_notify_status_show == ConstDefine.SHOW_LOGIN)
            {
                this.gridLock.Visibility = Visibility.Collapsed;
                this.gridSync.Visibility = Visibility.Collapsed;
                this.gridAccount.Visibility = Visibility.Visible;
                this.gridEmpty.Visibility = Visibility.Collapsed;
                this.gridDifferentAccount.Visibility = Visibility.Collapsed;
            }
            else if (phone_notify_status_show == ConstDefine.SHOW_DIFF_ACCOUNT)
            {
                this.gridLock.Visibility = Visibility.Collapsed;
                this.gridSync.Visibility = Visibility.Collapsed;
                this.gridAccount.Visibility = Visibility.Collapsed;
                this.gridEmpty.Visibility = Visibility.Collapsed;
                this.gridDifferentAccount.Visibility = Visibility.Visible;
            }
            else
            {
                // An unknown value collapses every grid.
                this.gridLock.Visibility = Visibility.Collapsed;
                this.gridSync.Visibility = Visibility.Collapsed;
                this.gridEmpty.Visibility = Visibility.Collapsed;
                this.gridAccount.Visibility = Visibility.Collapsed;
                this.gridDifferentAccount.Visibility = Visibility.Collapsed;
            }
        }

        private void Sync_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Sends the phone handoff arguments when the sync grid is clicked.
            CommonTools.SendOpenHicenter("para /phone /handoff");
        }

        private void Account_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Sends the account arguments when the login grid is clicked.
            CommonTools.SendOpenHicenter("para /account");
        }
    }
}
