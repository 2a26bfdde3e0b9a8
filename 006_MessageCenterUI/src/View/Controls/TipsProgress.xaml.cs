/*
 * Shows one progress tip inside a parent Panel and reports its life to MessageVM, keyed by the
 * message Guid. InsertIntoParent stores the parent, clamps the insert index and adds the control
 * at a fixed height of 72, either directly or by growing from 0 with the OpenAction storyboard.
 * RemoveTips detaches the control either at once or when CloseAction completes, using the parent
 * stored at insertion, so a tip must be inserted before it can be removed. The ProgressMessage
 * model is kept both as DataContext and as a cached field. Level and timestamp queries and the
 * mouse handlers read that field.
 */
using MessageCenterUI.Common;
using MessageCenterUI.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// TipsProgress.xaml 的交互逻辑
    /// </summary>
    public partial class TipsProgress : UserControl, ITipsBase
    {
        #region 动画效果是否起效
        /// <summary>
        /// The setter starts ProgressMoveAction on true and stops it on false every time it is
        /// assigned, even when the value does not change.
        /// </summary>
        public bool EffectAnimationTag
        {
            get
            { return effectAnimationTag; }

            set
            {
                effectAnimationTag = value;
                if(value == true)
                {
                    ((Storyboard)this.Resources["ProgressMoveAction"]).Begin();
                }
                else
                {
                    ((Storyboard)this.Resources["ProgressMoveAction"]).Stop();
                }
            }
        }
        private bool effectAnimationTag = true;
        #endregion
        private Model.ProgressMessage data_context;
        /// <summary>
        /// CloseAction's Completed is subscribed once here, so every animated RemoveTips ends in
        /// CloseAction_Completed detaching the control.
        /// </summary>
        public TipsProgress()
        {
            InitializeComponent();
            ((Storyboard)this.Resources["CloseAction"]).Completed += CloseAction_Completed;
        }
        public void UpdateContext(object context)
        {
            this.DataContext = context;
            // The as-cast leaves data_context null for any context that is not a ProgressMessage;
            // DataContext still holds the object for bindings, while the getters return their
            // sentinels and the click handlers return early.
            this.data_context = context as Model.ProgressMessage;
            this.imageTitleIcon.Source = UICommonTools.GetImageByFilepath(this.data_context?.TitleIcon);
        }
        private Panel parent_container = null;
        /// <summary>
        /// Used both as the height for immediate insertion and as the end value written into
        /// OpenAction.
        /// </summary>
        const int TIPS_PROGRESS_FIXED_HEIGHT = 72;
        public void InsertIntoParent(Panel parent_container, object data_context, bool animation, int index = 0)
        {
            // Clamps the index to 0..Children.Count; for example, -3 becomes 0, and 10 with 4
            // children becomes 4, which appends.
            if (index < 0)
            {
                index = 0;
            }
            else if (index > parent_container.Children.Count)
            {
                index = parent_container.Children.Count;
            }
            this.parent_container = parent_container;

            // The animated path starts at height 0 and overwrites the first key frame of
            // OpenAction's first animation with 72 before Begin, so the tip grows from 0 to 72.
            if (animation)
            {
                this.Height = 0;
                this.UpdateContext(data_context);
                parent_container.Children.Insert(index, this);
                ((EasingDoubleKeyFrame)((DoubleAnimationUsingKeyFrames)((Storyboard)this.Resources["OpenAction"]).Children[0]).KeyFrames[0]).Value = TIPS_PROGRESS_FIXED_HEIGHT;
                ((Storyboard)this.Resources["OpenAction"]).Begin();
            }
            else
            {
                this.Height = TIPS_PROGRESS_FIXED_HEIGHT;
                this.UpdateContext(data_context);
                parent_container.Children.Insert(index, this);
            }
            // The show reply goes out after insertion in both branches.
            MessageVM.GetInstance().SetUIReply((data_context as Model.ProgressMessage).Guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_TIPS_SHOW, "");
        }
        public void RemoveTips(bool animation = true)
        {
            // Hit testing is turned off first so the tip takes no more clicks while it closes or
            // is removed.
            this.IsHitTestVisible = false;
            if (animation)
            {
                ((Storyboard)this.Resources["CloseAction"]).Begin();
            }
            else
            {
                // When InsertIntoParent has not run, parent_container is null and nothing is
                // detached.
                if (this.parent_container != null)
                {
                    this.parent_container.Children.Remove(this);
                }
            }
        }
        public ConstDefine.TIPS_LEVEL GetTipsLevel()
        {
            if (this.data_context == null)
            {
                // A missing model reports TIPS_LEVEL_NONE rather than throwing.
                return ConstDefine.TIPS_LEVEL.TIPS_LEVEL_NONE;
            }
            return this.data_context.Level;
        }
        public long GetTipsTimestamp()
        {
            if (this.data_context == null)
            {
                // Returns -1 when there is no model, as a sentinel distinct from any stored
                // timestamp.
                return -1;
            }
            return this.data_context.Timestamp;
        }

        /// <summary>
        /// Only ACTION_AFTER_CLICK_CLOSE_MAINWND acts here, by hiding the window; all other actions
        /// do nothing locally.
        /// </summary>
        private void SetClickAction(ConstDefine.ACTION_AFTER_CLICK action)
        {
            switch(action)
            {
                case ConstDefine.ACTION_AFTER_CLICK.ACTION_AFTER_CLICK_CLOSE_MAINWND:
                    CommonVM.GetInstance().SetUIReply(CommonVM.WND_UI_REPLY_EVENT.WND_UI_REPLY_EVENT_WND_HIDE);
                    break;
                default:
                    break;

            }
        }

        #region 动画相关回调
        private void CloseAction_Completed(object sender, System.EventArgs e)
        {
            if (this.parent_container != null)
            {
                this.parent_container.Children.Remove(this);
            }
        }
        #endregion

        #region 鼠标点击相关处理
        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if(this.data_context == null)
            {
                return;
            }
            // The helper gets the Guid and the number of close options; marking the press handled
            // keeps ordinary bubbling handlers further up from also treating it as an item click.
            TipsPanelHelper.ShowCloseOptions(this.popupClose, this.btnClose, this.CloseOption1, this.CloseOption2,
                                             this.data_context.Guid, this.data_context.CloseOption.Count);
            e.Handled = true;
        }

        private void CloseOption1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The popup is closed before the null check, so it shuts even when no model is set.
            this.popupClose.IsOpen = false;
            if (this.data_context == null)
            {
                return;
            }
            // Option one is reported as "0" and option two as "1"; the tip itself is not removed
            // here.
            MessageVM.GetInstance().SetUIReply(this.data_context.Guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_CLICK_CLOSE_BTN, "0");
        }

        private void CloseOption2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.popupClose.IsOpen = false;
            if (this.data_context == null)
            {
                return;
            }
            MessageVM.GetInstance().SetUIReply(this.data_context.Guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_CLICK_CLOSE_BTN, "1");
        }

        private void userControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (this.data_context == null)
            {
                return;
            }
            // The item click is reported before the local action, so the VM hears of it before the
            // main window is hidden.
            MessageVM.GetInstance().SetUIReply(this.data_context.Guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_CLICK_ITEM);
            SetClickAction(this.data_context.ActionItem);
        }
        #endregion
    }
}
