/*
 * A clipboard entry card: it binds to a ClipboardMessage, inserts and removes itself through
 * TipsPanelHelper, and reports choose and remove clicks to ClipboardVM, each keyed by the entry's
 * Date string. Its sort key is that Date parsed to milliseconds. Every clipboard card reports the
 * same level, so only time tells them apart.
 */
using MessageCenterUI.Common;
using MessageCenterUI.Model;
using MessageCenterUI.ViewModel;
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// TipsClipboard.xaml 的交互逻辑
    /// </summary>
    public partial class TipsClipboard : UserControl, ITipsBase
    {
        public bool EffectAnimationTag { get; set; } = true;

        private ClipboardMessage data_context;
        private Panel parent_container = null;

        public TipsClipboard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// context must be a ClipboardMessage, since the click handlers and the timestamp read its
        /// Date.
        /// </summary>
        public void UpdateContext(object context)
        {
            this.DataContext = context;
            this.data_context = context as ClipboardMessage;
        }

        public void InsertIntoParent(Panel parent_container, object data_context, bool animation, int index = 0)
        {
            this.parent_container = parent_container;
            this.UpdateContext(data_context);
            TipsPanelHelper.Insert(parent_container, this, index, animation);
        }

        /// <summary>
        /// Passes no callback; before InsertIntoParent the parent is null, so the card is only made
        /// unclickable.
        /// </summary>
        public void RemoveTips(bool animation = true)
        {
            TipsPanelHelper.Remove(this.parent_container, this, animation, null);
        }

        public ConstDefine.TIPS_LEVEL GetTipsLevel()
        {
            return ConstDefine.TIPS_LEVEL.TIPS_LEVEL_NONE;
        }

        public long GetTipsTimestamp()
        {
            return GetClipboardTimestamp();
        }

        /// <summary>
        /// The entry's Date in milliseconds, read the same way GroupTipsClipboard reads a new
        /// entry's, so the two sort against each other.
        /// </summary>
        public long GetClipboardTimestamp()
        {
            // Date must be exactly seventeen digits in this pattern, or ParseExact throws; the
            // fixed culture makes parsing the same on any system.
            return DateTimeTools.GetTimestampWithMil(DateTime.ParseExact(this.data_context.Date, "yyyyMMddHHmmssfff", new CultureInfo("en-US")));
        }

        private void btnRemove_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ClipboardVM.GetInstance().SetUIReply(ConstDefine.CLIPBOARD_REPLY_EVENT.CLIPBOARD_REPLY_EVENT_REMOVE, this.data_context.Date);
            // Handled, so removing does not also choose the entry.
            e.Handled = true;
        }

        private void userControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ClipboardVM.GetInstance().SetUIReply(ConstDefine.CLIPBOARD_REPLY_EVENT.CLIPBOARD_REPLY_EVENT_CHOOSE, this.data_context.Date);
        }
    }
}
