/*
 * Shows recent clipboard entries newest first, keyed by each entry's Date string, and keeps the
 * stack panel, the map of controls and the clear button and empty-text state in step after every
 * add, remove or clear. A one-time prompt panel is shown or hidden from the
 * MainWindow.isShowRecClipboardRequired flag. That flag is checked again on load and whenever the
 * control's visibility changes, and dismissing the prompt clears it and persists 0. The clear
 * button only reports a clear request to ClipboardVM, and phone authorization status is passed on
 * to syncNotify.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using MessageCenterUI.ViewModel;
using MessageCenterUI.Model;
using MessageCenterUI.Common;

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// GroupTipsClipboard.xaml 的交互逻辑
    /// </summary>
    public partial class GroupTipsClipboard : UserControl
    {
        #region 内部变量
        private const int BTN_CLEAR_BK_LIMIT_HEIGHT = 16;
        private const int POPUP_BTN_DESCRIPTION = 32;
        /// <summary>
        /// Keyed by ClipboardMessage.Date, so two messages with the same Date string cannot both be
        /// shown.
        /// </summary>
        private Dictionary<String, TipsClipboard> ui_items = new Dictionary<string, TipsClipboard>();
        #endregion

        #region 内部函数
        public GroupTipsClipboard()
        {
            InitializeComponent();
        }

        private void GroupTipsClipboard_Loaded(object sender, RoutedEventArgs e)
        {
            InitTipsPromptPanel();
            // Records that the recent clipboard view has been opened at least once.
            MainWindow.isRecClipboardHasOpened = true;
        }

        private void InitTipsPromptPanel()
        {
            // This runs on Loaded and on every visibility change, so a flag cleared elsewhere
            // takes effect the next time the control appears.
            if (MainWindow.isShowRecClipboardRequired)
            {
                txtTipsPrompt.Text = GetTipsPromptText();
                stackpanelTips.Visibility = Visibility.Visible;
            }
            else
            {
                stackpanelTips.Visibility = Visibility.Collapsed;
            }
        }

        private string GetTipsPromptText()
        {
            // The setting-center name is substituted into the prompt template; FindResource throws
            // if either resource key is missing.
            return string.Format(Application.Current.FindResource("IDS_MESSAGE_TIPS_RECENT_CLIPBOARDS_TIPS").ToString(), Application.Current.FindResource("IDS_MESSAGE_TIPS_SETTING_CENTER").ToString());
        }

        private void TxtTipsConfirm_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            stackpanelTips.Visibility = Visibility.Collapsed;
            // The flag and the stored value are both cleared, so the prompt stays hidden in this
            // session and later ones.
            MainWindow.isShowRecClipboardRequired = false;
            UICommonTools.SetRecClipboardRequireRegValue(0);
        }

        //设置动画效果的使能状态
        public void SetEffectAnimationTag(bool status)
        {
            foreach (TipsClipboard item in ui_items.Values)
            {
                ((ITipsBase)item).EffectAnimationTag = status;
            }
        }

        //清空所有的剪切板内容
        public void ClearClipboardItems()
        {
            stackpanelContent.Children.Clear();
            ui_items.Clear();
            SetClearBtnStatus();
        }
        //添加剪切板信息
        public bool AddClipboardItem(ClipboardMessage item)
        {
            // A duplicate Date returns false and inserts nothing.
            if (ui_items.ContainsKey(item.Date))
                return false;
            
            CultureInfo culture = new CultureInfo("en-US");
            TipsClipboard tips = new TipsClipboard();
            // Date must match yyyyMMddHHmmssfff exactly; otherwise ParseExact throws before the
            // control is inserted or mapped.
            DateTime created_time = DateTime.ParseExact(item.Date, "yyyyMMddHHmmssfff", culture);
            // The parsed time is turned into a millisecond timestamp, which fixes the entry's
            // place in the newest-first order.
            int index = SortItemByTime(stackpanelContent, DateTimeTools.GetTimestampWithMil(created_time));
            tips.InsertIntoParent(stackpanelContent, item, false, index);
            ui_items.Add(item.Date, tips);
            SetClearBtnStatus();
            return true;
        }
        //移除剪切板信息
        public bool RemoveClipboardItem(string key, bool animation = true)
        {
            if (!ui_items.ContainsKey(key))
                return false;
            // The animation flag defaults to true, so callers that do not pass it get an animated
            // removal.
            ui_items[key].RemoveTips(animation);
            ui_items.Remove(key);
            SetClearBtnStatus();
            return true;
        }

        //设置授权状态
        public void SetAuthorizeStatus(ConstDefine.PHONE_AUTHORIZE_STATUS status)
        {
            // The status is forwarded only while the paired device is not authorized; otherwise
            // syncNotify keeps its current state.
            if (!UICommonTools.DevicePairedIsAuthorized())
                syncNotify.AuthorizeStatus = status;
        }

        //设置清空按钮的明暗状态
        private void SetClearBtnStatus()
        {
            //如果为空的话则隐藏清空按钮，并显示“暂无最近剪切板记录”文本提示
            gridClear.Visibility = (ui_items.Count == 0) ? Visibility.Collapsed : Visibility.Visible;
            // The empty-state text and the clear button are always opposite: with zero items the
            // text shows and the button hides.
            gridNoClipboardRecords.Visibility = (ui_items.Count == 0) ? Visibility.Visible : Visibility.Collapsed;
        }

        //对剪切板信息进行排序
        private int SortItemByTime(Panel parent, long timestamp)
        {
            // The new entry goes before the first child that is not newer than it. Example:
            // children at [300,200,100] and a new 200 give index 1, so ties go in front of
            // existing entries.
            int index = 0;
            for (int i = 0; i < parent.Children.Count; i++)
            {
                // Every child must be a TipsClipboard, or this cast throws.
                TipsClipboard item = (TipsClipboard)parent.Children[i];
                long timestamp_obj = (item as TipsClipboard).GetClipboardTimestamp();
                if (timestamp >= timestamp_obj)
                {
                    break;
                }
                else
                {
                    index++;
                }
            }
            return index;
        }
        #endregion

        /// <summary>
        /// Only the request is sent; the list is emptied later, when ClearClipboardItems or
        /// RemoveClipboardItem is called.
        /// </summary>
        private void btnClear_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 通知C#主程序
            ClipboardVM.GetInstance().SetUIReply(ConstDefine.CLIPBOARD_REPLY_EVENT.CLIPBOARD_REPLY_EVENT_CLEAR, "");
        }

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            e.Handled = true;
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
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

        private void syncNotify_AuthorizeRequireEvent(object sender)
        {
            CommonVM.GetInstance().SetUIReply(CommonVM.WND_UI_REPLY_EVENT.WND_UI_REPLY_EVENT_CLIPBOARD_AUTHORIZE_REQUIRE, "");
        }

        private void syncNotify_AuthorizeStatusChangedEvent(object sender, ConstDefine.PHONE_AUTHORIZE_STATUS status)
        {
            // A failed authorization restarts the flow only while the phone is still connected,
            // and SetAuthorizeStatus still applies its own authorization check.
            if (status == ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_FAIL_COMPLETE && CommonVM.GetInstance().PhoneStatus == ConstDefine.PHONE_STATUS.Connected)
            {
                SetAuthorizeStatus(ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_START);
            }
        }

        private void btnClear_MouseEnter(object sender, MouseEventArgs e)
        {
            imageClear.Source = new BitmapImage(new Uri("pack://application:,,,/MessageCenterUI;component/Resource/Image/ic_msg_empty_hover.png"));

            popupClearDes.PlacementTarget = btnClear;
            popupClearDes.Placement = System.Windows.Controls.Primitives.PlacementMode.Center;
            // The description popup is centred on the clear button, then pushed 32 units down so
            // it sits beneath it.
            popupClearDes.VerticalOffset = POPUP_BTN_DESCRIPTION;
            popupClearDes.IsOpen = true;
        }

        private void btnClear_MouseLeave(object sender, MouseEventArgs e)
        {
            imageClear.Source = new BitmapImage(new Uri("pack://application:,,,/MessageCenterUI;component/Resource/Image/ic_msg_empty_normal.png"));
            popupClearDes.IsOpen = false;
        }

        private void GroupTipsClipboard_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            InitTipsPromptPanel();
        }
    }
}
