/*
 * Shows recent document records in three time groups (today, yesterday, older) and keeps one
 * TipsDoc control per document index in ui_items. Add, move and remove calls place or take out a
 * tip, and each of them ends by calling SetContentStatus. That method hides empty groups and shows
 * the no-records grid when all three are empty. Animated removals refresh the groups later,
 * through the RemoveComleteEvent handler that is attached to every tip this control creates. User
 * actions do not change the lists directly: they send replies through CommonVM or DocVM. A guide
 * prompt is shown or hidden from MainWindow.isShowRecDocRequired whenever the control loads or its
 * visibility changes.
 */
using MessageCenterUI.Common;
using MessageCenterUI.Model;
using MessageCenterUI.View.SimpleControls;
using MessageCenterUI.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;

////////////////////////////////////////////////////////////////////////////////////
////
//// GroupTipsDoc.xaml.cs
////
//// The group tips of documents.
////
////////////////////////////////////////////////////////////////////////////////////

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// GroupTipsDoc.xaml 的交互逻辑
    /// </summary>
    public partial class GroupTipsDoc : UserControl
    {
        ////////////////////////////////////////////////////////////
        //// Consts

        /// <summary>
        /// The height limit in the button which is used to refresh background.
        /// </summary>
        private const int BTN_REFRESH_BK_LIMIT_HEIGHT = 16;

        ////////////////////////////////////////////////////////////
        //// Properties use for View.


        /// <summary>
        /// ui/docs/items 
        /// </summary>
        private Dictionary<int, TipsDoc> ui_items = new Dictionary<int, TipsDoc>();

        ////////////////////////////////////////////////////////////
        //// Logic

        public GroupTipsDoc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the prompt decision on load and marks the recent-documents view as opened in the
        /// shared MainWindow flag.
        /// </summary>
        private void GroupTipsDoc_Loaded(object sender, RoutedEventArgs e)
        {
            //decision of whether to display guide card.
            InitTipsPromptPanel();
            MainWindow.isRecDocHasOpened = true;
        }

        /// <summary>
        /// Reads the shared MainWindow flag each time it is called, so a flag cleared elsewhere
        /// hides the prompt the next time this runs.
        /// </summary>
        private void InitTipsPromptPanel()
        {
            if (MainWindow.isShowRecDocRequired)
            {
                this.txtTipsPrompt.Text = GetTipsPromptText();
                this.stackpanelTips.Visibility = Visibility.Visible;
            }
            else
            {
                this.stackpanelTips.Visibility = Visibility.Collapsed;
            }
        }

        private string GetTipsPromptText()
        {
            // Fills the recent-docs prompt resource, used as a format string, with the
            // setting-center resource text as its argument.
            return string.Format(Application.Current.FindResource("IDS_MESSAGE_TIPS_RECENT_DOCS_TIPS").ToString(), Application.Current.FindResource("IDS_MESSAGE_TIPS_SETTING_CENTER").ToString());
        }
       
        /// <summary>
        /// Dismisses the prompt for the current session by clearing the shared flag, and for later
        /// sessions by storing 0 in the registry setting.
        /// </summary>
        private void TxtTipsConfirm_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            this.stackpanelTips.Visibility = Visibility.Collapsed;
            MainWindow.isShowRecDocRequired = false;
            //set doc require reg value to show_rec_docs == 0.
            UICommonTools.SetRecDocRequireRegValue(0);
        }

        /// <summary>
        /// 设置动画效果标记
        /// </summary>
        public void SetEffectAnimationTag(bool status)
        {
            // Pushes the same animation flag to every document tip currently tracked.
            foreach (ITipsBase tips in this.ui_items.Values)
            {
                tips.EffectAnimationTag = status;
            }
        }

        /// <summary>
        /// 清除所有数据
        /// </summary>
        public void ClearDocItems()
        {
            // Empties all three group panels and the index map together so that they stay in step,
            // then collapses every group and shows the no-records grid.
            this.stackpanelTodayContent.Children.Clear();
            this.stackpanelYestodayContent.Children.Clear();
            this.stackpanelWeekContent.Children.Clear();
            this.ui_items.Clear();
            SetContentStatus();
        }

        /// <summary>
        /// 添加文件记录
        /// </summary>
        /// <param name="doc"></param>
        public void AddDocItems(DocMessage doc)
        {
            // A document index that is already shown is ignored, so repeated adds of one record
            // create only one tip.
            if (this.ui_items.ContainsKey(doc.Index))
            {
                return;
            }

            TipsDoc tips = new TipsDoc();
            // Subscribing here lets an animated removal refresh the group visibility once it
            // finishes.
            tips.RemoveComleteEvent += TipsDoc_RemoveComleteEvent;
            AddTipsDocUI(tips, doc, doc.DocTimestamp);

            this.ui_items.Add(doc.Index, tips);

            SetContentStatus();
        }

        private void TipsDoc_RemoveComleteEvent(object sender)
        {
            SetContentStatus();
        }

        private void AddTipsDocUI(TipsDoc tips, object context, long time)
        {
            // Groups by distance from the reference timestamp: a document at or after it goes to
            // today, one up to TOTAL_SECOND_PER_DAY seconds before it (boundary included) goes to
            // yesterday, and anything older goes to the week list. For example, with reference N,
            // a time of N+10 goes to today and N-3600 goes to yesterday.
            long now_timestamp = DateTimeTools.GetNowZeroTimestampWithSec();
            if (now_timestamp - time <= 0)
            {
                int index_today = SortItemByTime(this.stackpanelTodayContent, time);
                //add an item into the today doc list.
                tips.InsertIntoParent(this.stackpanelTodayContent, context, false, index_today);
            }
            else if (now_timestamp - time > 0 && now_timestamp - time <= DateTimeTools.TOTAL_SECOND_PER_DAY)
            {
                int index_yesterday = SortItemByTime(this.stackpanelYestodayContent, time);
                //add an item into the yesterday doc list.
                tips.InsertIntoParent(this.stackpanelYestodayContent, context, false, index_yesterday);
            }
            else
            {
                int index_week = SortItemByTime(this.stackpanelWeekContent, time);
                //add an item into the this week doc list.
                tips.InsertIntoParent(this.stackpanelWeekContent, context, false, index_week);
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="index"></param>
        public bool RemoveDocItem(int index, bool animation = true)
        {
            //tips_doc has not been created.
            if (!this.ui_items.ContainsKey(index))
            {
                // Returns false when the index has no tip, so callers can tell whether anything
                // was removed.
                return false;
            }

            this.ui_items[index].RemoveTips(animation);
            this.ui_items.Remove(index);

            // With animation the group visibility is refreshed by TipsDoc_RemoveComleteEvent after
            // the tip finishes. Without animation it is refreshed here at once.
            if (!animation)
            {
                SetContentStatus();
            }

            return true;
        }

        public bool MoveDocItem(DocMessage doc)
        {
            //tips_doc has not been created.
            if (!this.ui_items.ContainsKey(doc.Index))
            {
                return false;
            }

            // The old tip is removed without animation and a new one is built, so a changed
            // timestamp can move the record to another group or position. The map entry is then
            // overwritten under the same index.
            this.ui_items[doc.Index].RemoveTips(false);

            TipsDoc tips = new TipsDoc();
            tips.RemoveComleteEvent += TipsDoc_RemoveComleteEvent;
            AddTipsDocUI(tips, doc, doc.DocTimestamp);
            
            this.ui_items[doc.Index] = tips;

            SetContentStatus();

            return true;
        }

        public void SetAuthorizeStatus(ConstDefine.PHONE_AUTHORIZE_STATUS status)
        {
            // The status is forwarded to the sync notice only while the paired device is not yet
            // authorized.
            if (!UICommonTools.DevicePairedIsAuthorized())
            {
                this.syncNotify.AuthorizeStatus = status;
            }
        }

        private void SetContentStatus()
        {
            //set visibility of the doc groups.
            this.gridNoDocRecords.Visibility = this.stackpanelTodayContent.Children.Count == 0 && this.stackpanelYestodayContent.Children.Count == 0 && this.stackpanelWeekContent.Children.Count == 0 ? Visibility.Visible : Visibility.Collapsed;

            this.stackpanelToday.Visibility = this.stackpanelTodayContent.Children.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
            this.stackpanelYestoday.Visibility = this.stackpanelYestodayContent.Children.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
            this.stackpanelWeek.Visibility = this.stackpanelWeekContent.Children.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
        }

        private int SortItemByTime(Panel parent, long timestamp)
        {
            // Finds the first child whose timestamp is not newer than the new one, which keeps
            // each panel newest first. For example, with children 300, 200, 100, a new item at 250
            // gets index 1. A tie is placed before the existing equal item.
            int index = 0;
            foreach (TipsDoc item in parent.Children)
            {
                if (timestamp >= item.GetDocTimestamp())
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

        private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
        {
            // Marking the event handled stops the window from bouncing when a touch pan reaches
            // the end of the scroll range.
            e.Handled = true;
        }

        private void syncNotify_AuthorizeRequireEvent(object sender)
        {
            CommonVM.GetInstance().SetUIReply(CommonVM.WND_UI_REPLY_EVENT.WND_UI_REPLY_EVENT_DOC_AUTHORZIE_REQUIRE, "");
        }

        private void syncNotify_AuthorizeStatusChangedEvent(object sender, ConstDefine.PHONE_AUTHORIZE_STATUS status)
        {
            // After a failed authorization, the notice is reset to the start state only while the
            // phone is still connected.
            if (status == ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_FAIL_COMPLETE && CommonVM.GetInstance().PhoneStatus == ConstDefine.PHONE_STATUS.Connected)
            {
                SetAuthorizeStatus(ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_START);
            }
        }

        private void docSyncRetry_DocSyncRetryEvent(object sender)
        {
            //reset sync_doc count from PC server.
            DocVM.GetInstance().SetUIReply(ConstDefine.DOC_REPLY_EVENT.DOC_REPLY_EVENT_DOC_SYNC, "");
        }

        private void docSyncRetry_DocSyncRefreshEvent(object sender)
        {
            //reset sync_doc count from PC server.
            DocVM.GetInstance().SetUIReply(ConstDefine.DOC_REPLY_EVENT.DOC_REPLY_EVENT_DOC_SYNC, "");
        }

        private void ClearDocs(Panel panel)
        {
            List<DocMessage> doc_list = new List<DocMessage>();
            // Every TipsDoc child carrying a DocMessage is collected before any reply is sent, so
            // the replies work from a fixed snapshot of the panel. Other children are skipped.
            foreach (var child in panel.Children)
            {
                TipsDoc doc_tips = child as TipsDoc;
                if (doc_tips != null)
                {
                    var doc = doc_tips.DataContext as DocMessage;
                    if (doc != null)
                    {
                        doc_list.Add(doc);
                    }
                }
            }

            foreach (var item in doc_list)
            {
                // One ignore reply is sent per document, with the document index as text.
                DocVM.GetInstance().SetUIReply(ConstDefine.DOC_REPLY_EVENT.DOC_REPLY_EVENT_IGNORE, item.Index.ToString());
            }
        }

        private void ImgDeleteToday_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ClearDocs(this.stackpanelTodayContent);
        }

        private void ImgDeleteYesterday_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ClearDocs(this.stackpanelYestodayContent);
        }

        private void ImgDeleteWeek_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ClearDocs(this.stackpanelWeekContent);
        }

        private void GroupTipsDoc_IsVisibaleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {       
            // Runs the prompt decision again on each visibility change.
            InitTipsPromptPanel();
        }
    }
}
