/*
 * Shows a small notice window in the bottom-right corner. On construction it records an upgrade
 * flag in the machine registry and picks its detail text from a native check. Its detail button
 * hands over to the multi-page OobeUpgradeWnd tour, while OK and close just dismiss it.
 */
using System.Windows.Controls;
using System.Windows;
using System.Runtime.InteropServices;
namespace OobePCManagerUpgrade
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Native check exported by the DLL and marshalled as a one-byte bool. If the DLL cannot be
        /// loaded the call throws, and here that happens inside the constructor.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IsSupportPureOS();

        public MainWindow()
        {
            InitializeComponent();
            SetPCManagerOobeRegistryKey();
            SetPCManagerOobeDetails();
        }
        public void OnWndLoad(object sender, RoutedEventArgs e)
        {
            System.Windows.Rect edge = System.Windows.SystemParameters.WorkArea;
            // Places the window 5 pixels in from the right and bottom of the work area. For
            // example, a work area ending at 1920, 1040 with a 400x300 window gives Left 1515 and
            // Top 735.
            this.Left = edge.Right - this.Width - 5;
            this.Top = edge.Bottom - this.Height - 5;
        }

        void OnClickDetail(object sender, RoutedEventArgs e)
        {
           // Showing the new window before closing this one keeps a window open, so under WPF's
           // default shutdown mode the application does not exit.
           OobeUpgradeWnd oobeWnd = new OobeUpgradeWnd();
           oobeWnd.Show();
           this.Close();
        }

        /// <summary>
        /// Writes DWORD 1 as oobeupgrade under HKLM SOFTWARE\PCManager\setting; SetValue converts
        /// the string "1" to the number. Writing to HKLM needs administrator rights, or these calls
        /// throw.
        /// </summary>
        private void SetPCManagerOobeRegistryKey()
        {
            string tempValue = "1";
            var local = Microsoft.Win32.Registry.LocalMachine;
            var regPCManger = local.OpenSubKey("SOFTWARE\\PCManager", true);
            if (regPCManger != null)
            {
                var regSetting = regPCManger.CreateSubKey("setting");
                regSetting.SetValue("oobeupgrade", tempValue,Microsoft.Win32.RegistryValueKind.DWord);
                regSetting.Close();
                regPCManger.Close();
            }
            // CreateSubKey opens the key if it exists and creates it otherwise, so this path
            // writes the value even when PCManager was missing.
            var regCreatePCManger = local.CreateSubKey("SOFTWARE\\PCManager");
            var regCreateSetting = regCreatePCManger.CreateSubKey("setting");
            regCreateSetting.SetValue("oobeupgrade", tempValue,Microsoft.Win32.RegistryValueKind.DWord);
            regCreateSetting.Close();
            regCreatePCManger.Close();
            local.Close();
        }

        private void SetPCManagerOobeDetails()
        {
            if (IsSupportPureOS())
            {
               DetailesTitle.Text = this.FindResource("IDS_PCMANAGER_UPGRADE_OOBE_UPGRADE_TIPS_OS") as string;
            }else
            {
               DetailesTitle.Text = this.FindResource("IDS_PCMANAGER_UPGRADE_OOBE_UPGRADE_TIPS") as string;
            }
        }

        void OnClickOK(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        void OnClickClose(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }

}
