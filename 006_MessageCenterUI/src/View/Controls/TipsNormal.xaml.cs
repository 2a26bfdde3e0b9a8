using MessageCenterUI.Common;
using MessageCenterUI.ViewModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// TipsNormal.xaml 的交互逻辑
    /// </summary>
    public partial class TipsNormal : UserControl, ITipsBase
    {
        /// <summary>
        /// The content's left and right margins, taken from the window width to wrap tagged text.
        /// </summary>
        private const int CONTENT_MARGIN_WIDTH = 24;

        public bool EffectAnimationTag { get; set; } = true;

        private Model.NormalMessage data_context;
        private Panel parent_container = null;

        public TipsNormal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Tagged content is rendered by SetHTMLLanguage, whose links report their index when
        /// clicked; plain content is shown as it is. Buttons without text and a hidden close stay
        /// out of sight. The fold toggle shows only for a FOLD or UNFOLD status; without it the
        /// rows are always shown.
        /// </summary>
        public void UpdateContext(object context)
        {
            this.DataContext = context;
            this.data_context = context as Model.NormalMessage;
            if (this.data_context.ContentShowhtml)
            {
                FormattedText formatted_text;
                UICommonTools.SetHTMLLanguage(this.txtContent, this.data_context.ContentTxt, Content_Click,
                                              ConstDefine.WND_WIDTH - CONTENT_MARGIN_WIDTH, out formatted_text);
            }
            else
            {
                this.txtContent.Text = this.data_context.ContentTxt;
            }
            this.imageTitleIcon.Source = UICommonTools.GetImageByFilepath(this.data_context.TitleIcon);
            this.btnMain.Visibility = string.IsNullOrEmpty(this.data_context.BtnTxt) ? Visibility.Collapsed : Visibility.Visible;
            this.btnSub.Visibility = string.IsNullOrEmpty(this.data_context.BtnSubTxt) ? Visibility.Collapsed : Visibility.Visible;
            this.btnClose.Visibility = this.data_context.HideClose ? Visibility.Collapsed : Visibility.Visible;
            this.stackpanelItems.Children.Clear();
            TipsPanelHelper.AddItemRows(this.stackpanelItems, this.data_context.Items);
            AddItemTxtRows(this.data_context.ItemsTxt);
            this.btnFold.Visibility = (this.data_context.FoldStatus == ConstDefine.FOLD_STATUS.FOLD_STATUS_FOLD ||
                                       this.data_context.FoldStatus == ConstDefine.FOLD_STATUS.FOLD_STATUS_UNFOLD) ? Visibility.Visible : Visibility.Collapsed;
            SetFoldStatus(this.data_context.FoldStatus);
        }

        /// <summary>
        /// Adds one row per text item: its title, with its description wrapped below it.
        /// </summary>
        private void AddItemTxtRows(List<ConstDefine.ITEM_DATA_TXT> items_txt)
        {
            foreach (ConstDefine.ITEM_DATA_TXT item in items_txt)
            {
                TextBlock title = new TextBlock();
                title.Margin = new Thickness(0, 4, 0, 0);
                title.Text = item.Title;
                title.TextTrimming = TextTrimming.CharacterEllipsis;
                TextBlock description = new TextBlock();
                description.Text = item.Description;
                description.TextWrapping = TextWrapping.Wrap;
                this.stackpanelItems.Children.Add(title);
                this.stackpanelItems.Children.Add(description);
            }
        }

        /// <summary>
        /// FOLD hides the rows and any other status shows them; the toggle then offers the other
        /// state.
        /// </summary>
        private void SetFoldStatus(ConstDefine.FOLD_STATUS fold_status)
        {
            bool unfold = fold_status != ConstDefine.FOLD_STATUS.FOLD_STATUS_FOLD;
            this.stackpanelItems.Visibility = unfold ? Visibility.Visible : Visibility.Collapsed;
            this.btnFold.IsFstState = unfold;
        }

        public void InsertIntoParent(Panel parent_container, object data_context, bool animation, int index = 0)
        {
            this.parent_container = parent_container;
            this.UpdateContext(data_context);
            TipsPanelHelper.Insert(parent_container, this, index, animation);
            MessageVM.GetInstance().SetUIReply(this.data_context.Guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_TIPS_SHOW);
        }

        public void RemoveTips(bool animation = true)
        {
            TipsPanelHelper.Remove(this.parent_container, this, animation, null);
        }

        public ConstDefine.TIPS_LEVEL GetTipsLevel()
        {
            return this.data_context.Level;
        }

        public long GetTipsTimestamp()
        {
            return this.data_context.Timestamp;
        }

        /// <summary>
        /// ACTION_AFTER_CLICK_CLOSE_MAINWND hides the window; ACTION_AFTER_CLICK_NONE does nothing.
        /// </summary>
        private void SetClickAction(ConstDefine.ACTION_AFTER_CLICK action)
        {
            if (action == ConstDefine.ACTION_AFTER_CLICK.ACTION_AFTER_CLICK_CLOSE_MAINWND)
            {
                CommonVM.GetInstance().SetUIReply(CommonVM.WND_UI_REPLY_EVENT.WND_UI_REPLY_EVENT_WND_HIDE);
            }
        }

        private void Content_Click(object sender, RoutedEventArgs e)
        {
            MessageVM.GetInstance().SetUIReply(this.data_context.Guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_CLICK_CONTENT_LINK, ((Hyperlink)sender).Tag.ToString());
        }

        private void btnMain_Click(object sender, RoutedEventArgs e)
        {
            MessageVM.GetInstance().SetUIReply(this.data_context.Guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_CLICK_MAIN_BTN);
            SetClickAction(this.data_context.ActionBtnMain);
        }

        private void btnSub_Click(object sender, RoutedEventArgs e)
        {
            MessageVM.GetInstance().SetUIReply(this.data_context.Guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_CLICK_SUB_BTN);
            SetClickAction(this.data_context.ActionBtnSub);
        }

        private void btnClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            TipsPanelHelper.ShowCloseOptions(this.popupClose, this.btnClose, this.CloseOption1, this.CloseOption2,
                                             this.data_context.Guid, this.data_context.CloseOption.Count);
            // Handled, so the click does not also count as an item click.
            e.Handled = true;
        }

        private void CloseOption1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.popupClose.IsOpen = false;
            // "0" identifies the first close option to the service; the second sends "1".
            MessageVM.GetInstance().SetUIReply(this.data_context.Guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_CLICK_CLOSE_BTN, "0");
            // The popup's clicks reach this card too; handled, so they do not count as an item click.
            e.Handled = true;
        }

        private void CloseOption2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.popupClose.IsOpen = false;
            MessageVM.GetInstance().SetUIReply(this.data_context.Guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_CLICK_CLOSE_BTN, "1");
            e.Handled = true;
        }

        /// <summary>
        /// Switches between FOLD and UNFOLD and sends the new status as the reply's para.
        /// </summary>
        private void btnFold_Click(object sender, RoutedEventArgs e)
        {
            this.data_context.FoldStatus = this.data_context.FoldStatus == ConstDefine.FOLD_STATUS.FOLD_STATUS_FOLD ?
                                           ConstDefine.FOLD_STATUS.FOLD_STATUS_UNFOLD : ConstDefine.FOLD_STATUS.FOLD_STATUS_FOLD;
            SetFoldStatus(this.data_context.FoldStatus);
            MessageVM.GetInstance().SetUIReply(this.data_context.Guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_CLICK_FOLD_BTN, ((int)this.data_context.FoldStatus).ToString());
        }

        private void userControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            MessageVM.GetInstance().SetUIReply(this.data_context.Guid, ConstDefine.REPLY_EVENT.REPLY_EVENT_CLICK_ITEM);
            SetClickAction(this.data_context.ActionItem);
        }
    }
}
