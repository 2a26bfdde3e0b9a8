/*
 * Holds the windows of a first-run setup flow and the static language state they share. The
 * consent window reports the chosen checkbox combination to a native library, then opens the
 * data-migration window. That window may launch a migration tool before opening the final window.
 * The final window writes a machine-wide registry flag when it is built, and its button asks the
 * native library to open the main application and then ends the process. A separate reminder
 * window sits at the bottom-right of the work area and picks its text by asking the native library
 * about OS support.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace OobePCManager
{
    public partial class ClauseFrame : Window
    {
        /// <summary>
        /// SendAgreementSign
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendAgreementSign")]
        public static extern void SendAgreementSign([MarshalAs(UnmanagedType.I4)] int status);

        /// <summary>
        /// OpenUrl
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", EntryPoint = "OpenUrl")]
        public static extern void OpenUrl([MarshalAs(UnmanagedType.LPWStr)] string para);

        public ClauseFrame()
        {
            InitializeComponent();

            ImageBrush background = new ImageBrush
            {
                ImageSource = new BitmapImage(new Uri("pack://application:,,,/image/bg1_@2x.png")),
                Stretch = Stretch.Fill
            };
            this.Background = background;
        }

        /// <summary>
        /// Encodes the two checkboxes as one number: the join box adds 2 and the update box adds 1.
        /// Both checked gives 3, join only gives 2, update only gives 1, and neither gives 0. An
        /// unset (null) checkbox counts as unchecked.
        /// </summary>
        public void OnAgree(object sender, RoutedEventArgs e)
        {
            int status = 0;

            if (UserJoinCheckBox.IsChecked.GetValueOrDefault() == true && UserJoinCheckBox.IsChecked.HasValue)
            {
                if (UpdataCheckBox.IsChecked.GetValueOrDefault() == true && UpdataCheckBox.IsChecked.HasValue)
                {
                    status = 3;
                }
                else
                {
                    status = 2;
                }
            }
            else
            {
                if (UpdataCheckBox.IsChecked.GetValueOrDefault() == true && UpdataCheckBox.IsChecked.HasValue)
                {
                    status = 1;
                }
            }

            SendAgreementSign(status);

            DataMove dataWindow = new DataMove();
            dataWindow.Show();
            Close();
        }

        /// <summary>
        /// Kill ends the process right after the window closes, so no other window or shutdown step
        /// runs.
        /// </summary>
        public void OnCancel(object sender, RoutedEventArgs e)
        {
            Close();

            Process proc = Process.GetCurrentProcess();
            proc.Kill();
        }

        /// <summary>
        /// Pressing or hovering darkens the button text, and leaving restores the lighter resting
        /// color.
        /// </summary>
        private void DealButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BrushConverter buttoncolor = new BrushConverter();
            Brush brushes = buttoncolor.ConvertFromInvariantString("#898989") as Brush;
            DealButton.Foreground = brushes;
        }

        private void DealButton_MouseEnter(object sender, MouseEventArgs e)
        {
            BrushConverter buttoncolor = new BrushConverter();
            Brush brushes = buttoncolor.ConvertFromInvariantString("#898989") as Brush;
            DealButton.Foreground = brushes;
        }

        private void DealButton_MouseLeave(object sender, MouseEventArgs e)
        {
            BrushConverter buttoncolor = new BrushConverter();
            Brush brushes = buttoncolor.ConvertFromInvariantString("#FF999999") as Brush;
            DealButton.Foreground = brushes;
        }

        /// <summary>
        /// Appends the current language tag to the link's absolute URI as an extra query parameter,
        /// then has the native library open the result. With Name "en-US" the URL ends in
        /// "&amp;language=en-US". The handler expects the sender to be a Hyperlink with NavigateUri
        /// set.
        /// </summary>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink clickedHyperlink = sender as Hyperlink;
            string navigateUrl = clickedHyperlink.NavigateUri.AbsoluteUri + "&language=" + Curlanguage.Name;

            OpenUrl(navigateUrl);
        }

        /// <summary>
        /// Builds the URL the same way as the first link handler, for the second link.
        /// </summary>
        private void Hyperlink2_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink clickedHyperlink = sender as Hyperlink;
            string navigateUrl = clickedHyperlink.NavigateUri.AbsoluteUri + "&language=" + Curlanguage.Name;

            OpenUrl(navigateUrl);
        }
    }

    public partial class DataMove : Window
    {
        public DataMove()
        {
            InitializeComponent();

            ImageBrush background = new ImageBrush
            {
                ImageSource = new BitmapImage(new Uri("pack://application:,,,/image/bg1_@2x.png")),
                Stretch = Stretch.Fill
            };
            this.Background = background;
        }

        /// <summary>
        /// Starts the migration tool from the current working directory with the OOBE argument,
        /// then moves on to the final window. Disposing the Process object releases only its
        /// handle, and the tool keeps running. If the tool cannot be started, Start throws and this
        /// window stays open.
        /// </summary>
        public void OnClickMigrateNow(object sender, RoutedEventArgs e)
        {
            using (Process exeProcess = new Process())
            {
                exeProcess.StartInfo.WorkingDirectory = Environment.CurrentDirectory;
                exeProcess.StartInfo.UseShellExecute = false;
                exeProcess.StartInfo.FileName = exeProcess.StartInfo.WorkingDirectory + "\\DeviceClone.exe";
                exeProcess.StartInfo.Arguments = "OOBE";
                exeProcess.Start();
            }
            StartUpPCManager newWindow = new StartUpPCManager();
            newWindow.Show();
            Close();
        }

        /// <summary>
        /// Skips migration and goes straight to the final window.
        /// </summary>
        public void OnClickDealLater(object sender, RoutedEventArgs e)
        {
            StartUpPCManager newWindow = new StartUpPCManager();
            newWindow.Show();
            Close();
        }

        private void DealButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BrushConverter buttoncolor = new BrushConverter();
            Brush brushes = buttoncolor.ConvertFromInvariantString("#898989") as Brush;
            DealButton.Foreground = brushes;
        }

        private void DealButton_MouseEnter(object sender, MouseEventArgs e)
        {
            BrushConverter buttoncolor = new BrushConverter();
            Brush brushes = buttoncolor.ConvertFromInvariantString("#898989") as Brush;
            DealButton.Foreground = brushes;
        }

        private void DealButton_MouseLeave(object sender, MouseEventArgs e)
        {
            BrushConverter buttoncolor = new BrushConverter();
            Brush brushes = buttoncolor.ConvertFromInvariantString("#FF999999") as Brush;
            DealButton.Foreground = brushes;
        }
    }

    /// <summary>
    /// Process-wide state set at startup from the command line. Name holds the language tag from
    /// the first argument and keeps its initial value when no argument is given. IsRemind selects
    /// the reminder window instead of the main one.
    /// </summary>
    public static class Curlanguage
    {
        public static string Name
        {
            get { return name; }
            set { name = value; }
        }

        public static bool IsRemind
        {
            get { return isRemind; }
            set { isRemind = value; }
        }

        private static string name = "cc";
        private static bool isRemind = false;
    }

    public partial class OobeRemindWnd : Window
    {
        /// <summary>
        /// IsSupportPureOS
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", EntryPoint = "IsSupportPureOS")]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IsSupportPureOS();

        /// <summary>
        /// The text keys are found through the resource lookup chain, which reaches the application
        /// resources where the language dictionary was merged. FindResource throws if a key is
        /// found nowhere.
        /// </summary>
        public OobeRemindWnd()
        {
            InitializeComponent();

            if (IsSupportPureOS())
            {
                DetailesTitle.Text = this.FindResource("IDS_PCMANAGER_GENERAL_OOBE_REMIND_TIPS_OS") as string;
            }
            else
            {
                DetailesTitle.Text = this.FindResource("IDS_PCMANAGER_GENERAL_OOBE_REMIND_TIPS") as string;
            }
        }

        /// <summary>
        /// Places the window in the bottom-right corner of the work area with a 5-unit gap. For
        /// example, a work area ending at 1920 by 1040 and a 400 by 200 window give Left 1515 and
        /// Top 835.
        /// </summary>
        public void OnWndLoad(object sender, RoutedEventArgs e)
        {
            Rect desktopArea = SystemParameters.WorkArea;

            Left = desktopArea.Right - this.Width - 5.0;

            Top = desktopArea.Bottom - this.Height - 5.0;
        }

        private void OnClickDetail(object sender, RoutedEventArgs e)
        {
            WelcomeWindow newWindow = new WelcomeWindow();
            newWindow.Show();
            Close();
        }

        private void OnClickOK(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }

    public partial class StartUpPCManager : Window
    {
        /// <summary>
        /// SendOpenHicenter
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", EntryPoint = "SendOpenHicenter")]
        public static extern void SendOpenHicenter([MarshalAs(UnmanagedType.LPWStr)] string para);

        /// <summary>
        /// The registry flag is written as soon as this window is constructed, before it is shown.
        /// </summary>
        public StartUpPCManager()
        {
            InitializeComponent();
            SetPCManagerOobeRegistryKey();

            ImageBrush background = new ImageBrush
            {
                ImageSource = new BitmapImage(new Uri("pack://application:,,,/image/bg1_@2x.png")),
                Stretch = Stretch.Fill
            };
            this.Background = background;
        }

        /// <summary>
        /// Sets PCManagerOobe to 1 under the setting subkey of the machine-wide key. It writes
        /// first through the existing key when that key opens for writing, then again through
        /// CreateSubKey, which opens the key or creates it if missing. Writing under the
        /// local-machine hive needs write access, and without it these calls fail with an
        /// exception.
        /// </summary>
        private void SetPCManagerOobeRegistryKey()
        {
            string strValueOobeSet = "1";

            Microsoft.Win32.RegistryKey constKeyLocalMachine = Microsoft.Win32.Registry.LocalMachine;
            using (Microsoft.Win32.RegistryKey key1 = constKeyLocalMachine.OpenSubKey("SOFTWARE\\PCManager", true))
            {
                if (key1 != null)
                {
                    Microsoft.Win32.RegistryKey key = key1.CreateSubKey("setting");
                    key.SetValue("PCManagerOobe", strValueOobeSet, Microsoft.Win32.RegistryValueKind.DWord);
                    key.Close();
                }
            }

            Microsoft.Win32.RegistryKey key11 = constKeyLocalMachine.CreateSubKey("SOFTWARE\\PCManager");
            Microsoft.Win32.RegistryKey key2 = key11.CreateSubKey("setting");
            key2.SetValue("PCManagerOobe", strValueOobeSet, Microsoft.Win32.RegistryValueKind.DWord);
            key2.Close();

            key11.Close();
            constKeyLocalMachine.Close();
        }

        /// <summary>
        /// Asks the native library to open the main application with the "para /home" argument,
        /// then closes this window and kills the process, which ends the setup flow.
        /// </summary>
        public void OnClickStartUp(object sender, RoutedEventArgs e)
        {
            SendOpenHicenter("para /home");
            Close();

            Process proc = Process.GetCurrentProcess();
            proc.Kill();
        }
    }
}
