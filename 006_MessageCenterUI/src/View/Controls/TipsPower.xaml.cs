using MessageCenterUI.Common;
using MessageCenterUI.Common.UIConverter;
using MessageCenterUI.Model;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// TipsPower.xaml 的交互逻辑
    /// </summary>
    public partial class TipsPower : UserControl
    {
        private readonly LevelToBKColorBrushConvert level_bk_convert = new LevelToBKColorBrushConvert();
        private readonly LevelToTxtColorConvert level_txt_convert = new LevelToTxtColorConvert();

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
            foreach (ConstDefine.ITEM_DATA item in message_power.Items)
            {
                DockPanel row = new DockPanel();
                row.Margin = new Thickness(0, 4, 0, 0);
                Ellipse icon_bk = new Ellipse();
                icon_bk.Width = 8;
                icon_bk.Height = 8;
                icon_bk.Fill = level_bk_convert.Convert(item.IconBK, typeof(Brush), null, CultureInfo.CurrentCulture) as Brush;
                Image icon = new Image();
                icon.Width = 16;
                icon.Height = 16;
                icon.Margin = new Thickness(6, 0, 6, 0);
                icon.Source = UICommonTools.GetImageByFilepath(item.IconPath);
                TextBlock label = new TextBlock();
                label.Text = item.LabelTxt;
                label.Foreground = level_txt_convert.Convert(item.LabelLevel, typeof(Brush), null, CultureInfo.CurrentCulture) as Brush;
                DockPanel.SetDock(label, Dock.Right);
                TextBlock name = new TextBlock();
                name.Text = item.Name + " " + item.LabelRemark;
                name.TextTrimming = TextTrimming.CharacterEllipsis;
                row.Children.Add(icon_bk);
                row.Children.Add(icon);
                row.Children.Add(label);
                row.Children.Add(name);
                this.stackpanelItemType1.Children.Add(row);
            }
        }
    }
}
