/*
 * A small notice window that places itself at the bottom-right corner of the primary screen's work
 * area and shuts down the whole application after five seconds or when its close button is
 * clicked, whichever comes first.
 */
using System;
using System.Diagnostics;
using System.Windows;

namespace CyveNix
{
    /// <summary>
    /// LinkBackWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LinkBackWindow : Window
    {
        private System.Windows.Threading.DispatcherTimer DisplayTimer = null;
        public LinkBackWindow()
        {
            InitializeComponent();
            DisplayTimer = new System.Windows.Threading.DispatcherTimer();
            DisplayTimer.Tick += new EventHandler(PageDispear);
            // TimeSpan ticks are 100 ns each, so 50,000,000 ticks give 5 seconds.
            DisplayTimer.Interval = new TimeSpan(50000000);
            DisplayTimer.Start();
        }

        public void OnWndLoad(object sender, RoutedEventArgs e)
        {
            //获取主屏幕的工作区域
            Rect rect = System.Windows.SystemParameters.WorkArea;
            // WorkArea leaves out the taskbar, so the window sits just above it.
            this.Left = rect.Right - this.Width;
            this.Top = rect.Bottom - this.Height;

        }
        private void PageDispear(object sender, EventArgs e)
        {
            ExitApp();
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            ExitApp();
        }

        private void ExitApp()
        {
            this.Close();
            Application.Current.Shutdown();
            // Killing the current process ends it at once, so no code after this call runs,
            // whichever handler called it.
            Process.GetCurrentProcess().Kill();
        }
    }
}
