using MessageCenterUI.Model;
using System.Windows.Controls;

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// TipsPower.xaml 的交互逻辑
    /// </summary>
    public partial class TipsPower : UserControl
    {
        public TipsPower()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the latest chart values: current, then the chart's lower and upper bound.
        /// </summary>
        public void DataBinding(ChartMessage message_chart)
        {
            this.stackpanelChart.DataContext = message_chart;
        }

        /// <summary>
        /// Rebuilds one row per item: a dot coloured by IconBK, the icon, the name with its remark
        /// and the label coloured by LabelLevel.
        /// </summary>
        public void DataBinding(PowerMessage message_power)
        {
            this.DataContext = message_power;
            this.stackpanelItemType1.Children.Clear();
            TipsPanelHelper.AddItemRows(this.stackpanelItemType1, message_power.Items);
        }
    }
}
