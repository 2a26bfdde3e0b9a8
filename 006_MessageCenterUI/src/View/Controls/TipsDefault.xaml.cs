using MessageCenterUI.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// TipsDefault.xaml 的交互逻辑
    /// </summary>
    public partial class TipsDefault : UserControl
    {
        public TipsDefault()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Draws the separator above the performance modes across the window's width.
        /// </summary>
        public void DrawLine()
        {
            this.lineTop.X2 = ConstDefine.WND_WIDTH;
        }

        /// <summary>
        /// Checks the mode the service reports; TOOLS_NONE (not queried yet) checks none.
        /// </summary>
        public void SetPerformanceStatus(ConstDefine.TOOLS_PERFORMANCE_TYPE status)
        {
            this.radioBalance.IsChecked = (status == ConstDefine.TOOLS_PERFORMANCE_TYPE.TOOLS_BALANCE);
            this.radioPerformance.IsChecked = (status == ConstDefine.TOOLS_PERFORMANCE_TYPE.TOOLS_PERFORMANCE);
            this.radioEnergy.IsChecked = (status == ConstDefine.TOOLS_PERFORMANCE_TYPE.TOOLS_ENERGY);
        }

        /// <summary>
        /// Each mode's Tag holds its TOOLS_PERFORMANCE_TYPE number, which is sent as it is.
        /// </summary>
        private void Performance_Click(object sender, RoutedEventArgs e)
        {
            CommonVM.GetInstance().SetUIReply(CommonVM.WND_UI_REPLY_EVENT.WND_UI_REPLY_EVENT_PERFORMANCE_SET, (string)((FrameworkElement)sender).Tag);
        }
    }
}
