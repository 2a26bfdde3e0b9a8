using MessageCenterUI.Common;
using System.Windows;
using System.Windows.Controls;

namespace MessageCenterUI
{
    /// <summary>
    /// ModeSetBlurWindow.xaml 的交互逻辑. The pad's screen mode and sound output, shown when the
    /// service asks for mode setting or the pad tool is clicked, and hidden once it loses focus.
    /// </summary>
    public partial class ModeSetBlurWindow : Window
    {
        public ModeSetBlurWindow()
        {
            InitializeComponent();
            this.Width = ConstDefine.WND_WIDTH;
            this.Height = ConstDefine.MODE_SET_BLUR_HEIGHT_TRIM;
        }

        /// <summary>
        /// Shows the window above the work area's corner with the stored mode checked, and asks
        /// for the sound output, which SetAudioPlayDevice receives.
        /// </summary>
        public void ShowModeSetting()
        {
            Rect work_area = SystemParameters.WorkArea;
            this.Left = (this.FlowDirection == FlowDirection.RightToLeft) ? work_area.Left : work_area.Right - this.Width;
            this.Top = work_area.Bottom - this.Height;
            int mode = (int)UICommonTools.GetExtendType();
            foreach (RadioButton radio in this.stackpanelMode.Children)
            {
                radio.IsChecked = (int.Parse((string)radio.Tag) == mode);
            }
            this.Show();
            this.Activate();
            UICommonTools.GetAudioPlayDevice();
        }

        /// <summary>
        /// AUDIO_MUTE checks neither output.
        /// </summary>
        public void SetAudioPlayDevice(ConstDefine.AudioPlayDevice device)
        {
            this.radioAudioPC.IsChecked = (device == ConstDefine.AudioPlayDevice.AUDIO_PLAY_PC);
            this.radioAudioPad.IsChecked = (device == ConstDefine.AudioPlayDevice.AUDIO_PLAY_PAD);
        }

        /// <summary>
        /// Each mode's Tag holds its MODE_TYPE number.
        /// </summary>
        private void Mode_Click(object sender, RoutedEventArgs e)
        {
            UICommonTools.SetExtendType((UICommonTools.MODE_TYPE)int.Parse((string)((FrameworkElement)sender).Tag));
            this.Hide();
        }

        /// <summary>
        /// Each output's Tag holds its AUDIO_PLAY_DEVICE number.
        /// </summary>
        private void Audio_Click(object sender, RoutedEventArgs e)
        {
            UICommonTools.SetAudioPlayDevice((UICommonTools.AUDIO_PLAY_DEVICE)int.Parse((string)((FrameworkElement)sender).Tag));
        }

        /// <summary>
        /// App builds this window in a static field, possibly before the language dictionary is
        /// merged, and such a window is not told of the change. A new resource dictionary makes its
        /// texts look their keys up again once it is first shown.
        /// </summary>
        private void Window_SourceInitialized(object sender, System.EventArgs e)
        {
            this.Resources = new ResourceDictionary();
        }

        private void Window_Deactivated(object sender, System.EventArgs e)
        {
            this.Hide();
        }
    }
}
