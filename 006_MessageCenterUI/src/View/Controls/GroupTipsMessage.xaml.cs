/*
 * Lists notification tips in one panel, ordered by level and then by timestamp, and tracks the
 * created tips in ui_items. RefreshBaseTips is the entry point: it skips phone tips, picks an
 * insert position, replaces any tip with the same GuidDes, and then creates or updates a tip
 * according to the message's ShowMode. AddTips builds TipsNormal or TipsProgress controls and
 * stores them under the message's Guid. The fixed controls are updated by their own methods: the
 * power tip is shown or hidden by RefreshPowerTips, and RefreshChartMessage writes to it only
 * while it is visible.
 */
using MessageCenterUI.Common;
using MessageCenterUI.Model;
using MessageCenterUI.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;

////////////////////////////////////////////////////////////////////////////////////
////
//// GroupTipsMessage.xaml.cs
////
//// The group tips of notification.
////
////////////////////////////////////////////////////////////////////////////////////

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// GroupTipsMessage.xaml 的交互逻辑
    /// </summary>
    public partial class GroupTipsMessage : UserControl
    {
        ////////////////////////////////////////////////////////////
        //// Properties use for View.
        /// <summary>
        /// ui/notify/items 
        /// </summary>
        private Dictionary<string, ITipsBase> ui_items = new Dictionary<string, ITipsBase>();

        ////////////////////////////////////////////////////////////
        //// Logic

        public GroupTipsMessage()
        {
            InitializeComponent();

            // Draws the line of the fixed default tip once, when the control is built.
            this.tipsDefault.DrawLine();
        }

        public void SetEffectAnimationTag(bool status)
        {
            foreach (ITipsBase tips in this.ui_items.Values)
            {
                tips.EffectAnimationTag = status;
            }
        }

        public void SetPerformanceStatus(PerformanceStatusMessage message_performance)
        {
            this.tipsDefault.SetPerformanceStatus(message_performance.Status);
        }

        public void RefreshNewFunc(MessageNewFunc message)
        {
            this.UINewFunc.Show(message);
        }

        public void RemoveNewFunc()
        {
            this.UINewFunc.Hide();
        }

        public void RefreshChartMessage(ChartMessage message_chart)
        {
            // Power charts are dropped when power is not supported, and CPU-usage charts are
            // dropped when it is, so only one chart kind reaches the power tip.
            if ((!App.is_support_power && message_chart.ChartType == ConstDefine.CHART_TYPE.CHART_TYPE_POWER) ||
                (App.is_support_power && message_chart.ChartType == ConstDefine.CHART_TYPE.CHART_TYPE_CPU_USAGE))
            {
                return;
            }

            // Chart data is bound only while RefreshPowerTips has made the tip visible. Charts
            // that arrive while it is collapsed are discarded.
            if (this.tipsPower.Visibility == Visibility.Visible)
            {
                this.tipsPower.DataBinding(message_chart);
            }
        }

        /// <summary>
        /// 删除所有数据
        /// </summary>
        public void ClearBaseTips()
        {
            this.stackpanelMessage.Children.Clear();
            this.ui_items.Clear();
        }

        /// <summary>
        /// 添加或者更新一个消息
        /// </summary>
        /// <param name="message"></param>
        public void RefreshBaseTips(MessageCenterUI.Model.TipsBase message, bool wnd_active)
        {
            //phone tips are not handled here.
            if (message.Type == ConstDefine.TIPS_TYPE.TIPS_TYPE_PHONE)
            {
                return;
            }

            int index = 0;
            bool animation;

            // An existing tip keeps its position and is redrawn without animation. A new one gets
            // a sorted position and animates in.
            if (this.ui_items.ContainsKey(message.GuidDes))
            {
                index = this.stackpanelMessage.Children.IndexOf(this.ui_items[message.GuidDes] as UIElement);
                animation = false;
            }
            else
            {
                index = SortItem(this.stackpanelMessage, message);
                animation = true;
            }

            // A replaced tip is removed at once, without animation, and the plugin is told it was
            // closed before any new tip takes its index.
            if (message.GuidDes != "")
            {
                if (this.ui_items.ContainsKey(message.GuidDes))
                {
                    this.ui_items[message.GuidDes].RemoveTips(false);
                    this.ui_items.Remove(message.GuidDes);

                    //tips 被覆盖情况下通知插件
                    CommonTools.SendUICloseTips(message.GuidDes);
                }
            }

            // ShowMode values other than the three handled here leave the message with only the
            // removal above.
            if (message.ShowMode == ConstDefine.SHOW_MODE.SHOW_MODE_CREATE)
            {
                ITipsBase tips = AddTips(message, animation, index);
                if (tips != null)
                {
                    tips.EffectAnimationTag = wnd_active;
                }
            }
            else if (message.ShowMode == ConstDefine.SHOW_MODE.SHOW_MODE_UPDATE)
            {
                UpdateTips(message);
            }
            else if (message.ShowMode == ConstDefine.SHOW_MODE.SHOW_MODE_CREATE_AND_UPDATE)
            {
                // Looked up by Guid, while the earlier lookups used GuidDes. The old tip removed
                // above is no longer in ui_items, so a new tip is created in its place.
                if (!this.ui_items.ContainsKey(message.Guid))
                {
                    ITipsBase tips = AddTips(message, animation, index);
                    if (tips != null)
                    {
                        tips.EffectAnimationTag = wnd_active;
                    }
                }
                else
                {
                    UpdateTips(message);
                }
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="guid"></param>
        public bool RemoveBaseTips(string guid)
        {
            // Removes with animation. Returns false when the key has no tip.
            if (this.ui_items.ContainsKey(guid))
            {
                this.ui_items[guid].RemoveTips(true);
                this.ui_items.Remove(guid);
                return true;
            }
            return false;
        }

        public void RefreshPowerTips(PowerMessage message_power)
        {
            // An empty item list clears the power tip's rows and hides it, which also stops chart
            // binding.
            if (message_power.Items.Count == 0)
            {
                this.tipsPower.stackpanelItemType1.Children.Clear();
                this.tipsPower.Visibility = Visibility.Collapsed;
                return;
            }

            // show power tip
            if (this.tipsPower.Visibility == Visibility.Collapsed)
            {
                this.tipsPower.Visibility = Visibility.Visible;
            }

            this.tipsPower.DataBinding(message_power);
        }

        private ITipsBase AddTips(MessageCenterUI.Model.TipsBase message, bool animation, int index)
        {
            //is has been created.
            if (this.ui_items.ContainsKey(message.Guid))
            {
                return null;
            }

            ITipsBase tips = null;

            // coordinate with message recall mechanism, don't send TIPS_TYPE_PHONE from plugin, very important !!!
            switch (message.Type)
            {
                //====================== TIPS_TYPE_PHONE type tips move to PhoneNotifyStatus control ===================
                case ConstDefine.TIPS_TYPE.TIPS_TYPE_NORMAL:
                    tips = new TipsNormal();
                    break;
                case ConstDefine.TIPS_TYPE.TIPS_TYPE_PROCESS:
                    tips = new TipsProgress();
                    break;
                default:
                    break;
            }

            if (tips == null)
            {
                return null;
            }

            //insert tips.
            tips.InsertIntoParent(this.stackpanelMessage, message, animation, index);

            //the tip which has been added should be saved in ui_items.
            this.ui_items.Add(message.Guid, tips);

            return tips;
        }

        private void UpdateTips(MessageCenterUI.Model.TipsBase message)
        {
            //if tips has not been created, we need not to do update.
            if (!this.ui_items.ContainsKey(message.Guid))
            {
                return;
            }

            this.ui_items[message.Guid].UpdateContext(message);
        }

        private int SortItem(Panel parent, MessageCenterUI.Model.TipsBase message)
        {
            int index = 0;

            // Higher levels come first, and within one level newer timestamps come first. For
            // example, with children (level 2, t100), (level 1, t300), (level 1, t100), a new
            // level 1 item at t200 passes the first two and stops at the third, giving index 2.
            for (int i = 0; i < parent.Children.Count; i++)
            {
                ConstDefine.TIPS_LEVEL child_tl = (parent.Children[i] as ITipsBase).GetTipsLevel();
                long child_t = (parent.Children[i] as ITipsBase).GetTipsTimestamp();

                if (child_tl > message.Level)
                {
                    index++;
                }
                else
                {
                    if (child_tl < message.Level || child_t <= message.Timestamp)
                    {
                        break;
                    }
                    else
                    {
                        index++;
                    }
                }
            }

            return index;
        }

        ////////////////////////////////////////////////////////////////////////////
        //// Events  

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// 滚动条颜色变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Once the content is scrolled more than one pixel, the top gradient stops become
            // partly opaque (alpha 204). At the top they go fully transparent, so the fade appears
            // only over scrolled content.
            if (e.VerticalOffset > 1)
            {
                this.colorTop1.Color = Color.FromArgb(204, 255, 255, 255);
                this.colorTop2.Color = Color.FromArgb(204, 227, 236, 255);
            }
            else
            {
                this.colorTop1.Color = Color.FromArgb(0, 255, 255, 255);
                this.colorTop2.Color = Color.FromArgb(0, 227, 236, 255);
            }
        }
    }
}
