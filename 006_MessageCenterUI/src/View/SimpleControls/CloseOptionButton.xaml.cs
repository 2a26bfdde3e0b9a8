using MessageCenterUI.Common;
using System.Windows.Controls;

namespace MessageCenterUI.View.SimpleControls
{
    /// <summary>
    /// CloseOptionButton.xaml 的交互逻辑. Shows the close option given as its DataContext.
    /// </summary>
    public partial class CloseOptionButton : UserControl
    {
        public CloseOptionButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The width the option's text needs, margins included.
        /// </summary>
        public double GetOptionWidth()
        {
            return UICommonTools.GetNormalStringSize(this.txtOption.Text, this.txtOption, ConstDefine.WND_WIDTH).WidthIncludingTrailingWhitespace
                + this.txtOption.Margin.Left + this.txtOption.Margin.Right;
        }
    }
}
