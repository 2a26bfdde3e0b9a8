/*
 * Hosts the computer side of the message center: a performance line in tipsDefault, a power or CPU
 * chart panel in tipsPower, the new-feature bubble, and a stack of normal and progress tips. Tip
 * controls are tracked in ui_items by guid, and that map must stay in step with the children of
 * stackpanelMessage. RefreshBaseTips is the main path: it finds the tip's position, drops any
 * existing copy, then creates or updates it according to ShowMode. RefreshPowerTips decides
 * whether tipsPower is visible, and RefreshChartMessage only binds chart data while it is.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using MessageCenterUI.Model;
using MessageCenterUI.ViewModel;
using MessageCenterUI.Common;

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// ComputerTipsMessage.xaml 的交互逻辑
    /// </summary>
    public partial class ComputerTipsMessage : UserControl
    {
        #region 内部变量
        /// <summary>
        /// Maps a tip's Guid to its control; AddTips adds entries, and RefreshBaseTips,
        /// RemoveBaseTips and ClearBaseTips remove them.
        /// </summary>
        private Dictionary<String, ITipsBase> ui_items = new Dictionary<string, ITipsBase>();
        #endregion

        #region 内部函数
        public ComputerTipsMessage()
        {
            InitializeComponent();
            tipsDefault.DrawLine();
        }

        //设置动画效果的使能状态
        public void SetEffectAnimationTag(bool status)
        {
            // Only tips already in the map get the flag; tips added later take theirs from the
            // wnd_active argument of RefreshBaseTips.
            foreach (ITipsBase item in ui_items.Values)
            {
                item.EffectAnimationTag = status;
            }
        }
        //设置电脑性能
        public void SetPerformanceStatus(PerformanceStatusMessage message_performance)
        {
            tipsDefault.SetPerformanceStatus(message_performance.Status);
        }
        public void RefreshChartMessage(ChartMessage message_chart)
        {
            // Only one chart type is accepted per machine: the power chart when power is
            // supported, CPU usage otherwise.
            if (App.is_support_power == false && message_chart.ChartType == ConstDefine.CHART_TYPE.CHART_TYPE_POWER) //如果不支持power就不处理power图表信息
                return;
            else if (App.is_support_power == true && message_chart.ChartType == ConstDefine.CHART_TYPE.CHART_TYPE_CPU_USAGE) //如果支持power就不处理cpu占用信息
                return;

             // Visibility is set by RefreshPowerTips, so chart data that arrives while the panel
             // is collapsed is dropped, not queued.
             if (tipsPower.Visibility == Visibility.Visible)
             {
                tipsPower.DataBinding(message_chart);
             }
        }

        //清空所有的基础提示信息
        public void ClearBaseTips()
        {
            stackpanelMessage.Children.Clear();
            ui_items.Clear();
        }
        //刷新基础提示信息
        public void RefreshBaseTips(TipsBase message, bool wnd_active)
        {
            //手机相关的消息不写在这里
            if (message.Type == ConstDefine.TIPS_TYPE.TIPS_TYPE_PHONE)
                return;
            int index = 0;
            bool is_new_tips = false;
            if (ui_items.ContainsKey(message.GuidDes))
            {
                // A tip that already exists keeps its current slot, so replacing it does not move
                // it; IndexOf gives -1 if the mapped control is not a child of the panel.
                index = stackpanelMessage.Children.IndexOf(ui_items[message.GuidDes] as UIElement);
                is_new_tips = false;
            }
            else
            {
                // A new tip gets its sorted slot before anything is removed, so the index is
                // computed against the current children.
                index = SortItem(stackpanelMessage, message);
                is_new_tips = true;
            }
            if (message.GuidDes != "" && ui_items.ContainsKey(message.GuidDes))
            {
                // The old control is removed without animation and the close is reported through
                // SendUICloseTips, unlike RemoveBaseTips, which animates and reports nothing.
                ui_items[message.GuidDes].RemoveTips(false);
                ui_items.Remove(message.GuidDes);
                CommonTools.SendUICloseTips(message.GuidDes);
            }
            if (message.ShowMode == ConstDefine.SHOW_MODE.SHOW_MODE_CREATE)
            {
                // The animation flag is is_new_tips, so a replaced tip is reinserted in place
                // without animation, while a genuinely new one animates in.
                ITipsBase item = AddTips(message, is_new_tips, index);
                if (item != null)
                {
                    item.EffectAnimationTag = wnd_active;
                }
            }
            else if (message.ShowMode == ConstDefine.SHOW_MODE.SHOW_MODE_UPDATE)
            {
                UpdateTips(message);
            }
            else if (message.ShowMode == ConstDefine.SHOW_MODE.SHOW_MODE_CREATE_AND_UPDATE)
            {
                // Creates the tip when its Guid is not mapped, and otherwise updates the existing
                // control's content in place.
                if (ui_items.ContainsKey(message.Guid) == false)
                {
                    ITipsBase item = AddTips(message, is_new_tips, index);
                    if (item != null)
                    {
                        item.EffectAnimationTag = wnd_active;
                    }
                }
                else
                {
                    UpdateTips(message);
                }
            }
        }
        /// <summary>
        /// Returns false for an unknown guid and changes nothing; a known tip is removed with
        /// animation.
        /// </summary>
        public bool RemoveBaseTips(string guid)
        {
            if (ui_items.ContainsKey(guid))
            {
                ui_items[guid].RemoveTips(true);
                ui_items.Remove(guid);
                return true;
            }
            return false;
        }

        //刷新显示新功能气泡
        public void RefreshNewFunc(MessageNewFunc message)
        {
            UINewFunc.Show(message);
        }
        //移除新功能气泡
        public void RemoveNewFunc()
        {
            UINewFunc.Hide();
        }

        //刷新电池内容
        public void RefreshPowerTips(PowerMessage message_power)
        {
            // An empty item list collapses the power panel, which also makes RefreshChartMessage
            // ignore chart data until items arrive again.
            if (message_power.Items.Count == 0)
            {
                tipsPower.Visibility = Visibility.Collapsed;
            }
            else
            {
                if (tipsPower.Visibility == Visibility.Collapsed)
                {
                    tipsPower.Visibility = Visibility.Visible;
                }
                tipsPower.DataBinding(message_power);
            }
        }
        #endregion

        #region 内部方法
        //添加提示信息
        private ITipsBase AddTips(TipsBase message, bool animation, int index)
        {
            // A duplicate Guid returns null, so the caller skips setting the animation flag.
            if (ui_items.ContainsKey(message.Guid))
            {
                return null;
            }
            ITipsBase tipsItem = null;
            // Only the normal and process tip types get a control; any other type falls through to
            // a null return and nothing is shown.
            switch (message.Type)
            {
                case ConstDefine.TIPS_TYPE.TIPS_TYPE_NORMAL:
                    tipsItem = new TipsNormal();
                    break;
                case ConstDefine.TIPS_TYPE.TIPS_TYPE_PROCESS:
                    tipsItem = new TipsProgress();
                    break;
            }
            if (tipsItem == null)
                return null;
            // The control is inserted at the sorted index before it is mapped, so the map never
            // holds a control that is not in the panel.
            tipsItem.InsertIntoParent(stackpanelMessage, message, animation, index);
            ui_items.Add(message.Guid, tipsItem);
            return tipsItem;
        }
        //更新提示信息
        private void UpdateTips(TipsBase message)
        {
            // Updates for a Guid with no control are ignored.
            if(!ui_items.ContainsKey(message.Guid))
                return;
            ui_items[message.Guid].UpdateContext(message);
        }
        //对消息进行排序
        private int SortItem(Panel parent, TipsBase message)
        {
            // Children are kept in descending order by level, then by timestamp; the new tip goes
            // before the first child that is lower in level, or of its level and not newer.
            // Example: levels [3,2,2] with timestamps [_,50,10] and a new level 2 at 30 gives
            // index 2. Each child must implement ITipsBase or the cast yields null and this throws.
            int index = 0;
            for (int i = 0; i < parent.Children.Count; i++)
            {
                ConstDefine.TIPS_LEVEL level = (parent.Children[i] as ITipsBase).GetTipsLevel();
                long timestamp = (parent.Children[i] as ITipsBase).GetTipsTimestamp();

                if (level > message.Level) //先按优先级排序
                {
                    index++;
                }
                else
                {
                    if (level == message.Level && timestamp > message.Timestamp) //再按时间排序
                    {
                        index++;
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return index;
        }
        #endregion

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking the event handled stops the window from being dragged as feedback when touch
            // scrolling reaches the end of the list.
            e.Handled = true;
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Once the list is scrolled more than 1 pixel, the top fade gradient is shown at alpha
            // 204 of 255; back at the top it becomes fully transparent.
            if (e.VerticalOffset > 1)
            {
                colorTop1.Color = Color.FromArgb(204, 255, 255, 255);
                colorTop2.Color = Color.FromArgb(204, 227, 236, 255);
            }
            else
            {
                colorTop1.Color = Color.FromArgb(0, 255, 255, 255);
                colorTop2.Color = Color.FromArgb(0, 227, 236, 255);
            }
        }
    }
}
