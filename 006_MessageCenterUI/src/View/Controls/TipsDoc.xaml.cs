/*
 * A received-document card: UpdateContext shows the file name and the icons for the file type and
 * its origin, and a click asks DocVM to open the document by its Index. Insertion and removal go
 * through TipsPanelHelper, and RemoveComleteEvent reports when an animated removal has finished.
 * Cards sort on the receive time in seconds, with every card at the same level.
 */
using MessageCenterUI.Common;
using MessageCenterUI.Model;
using MessageCenterUI.ViewModel;
using System.IO;
using System.Windows.Controls;
using System.Windows.Input;

namespace MessageCenterUI.View.Controls
{
    /// <summary>
    /// TipsDoc.xaml 的交互逻辑
    /// </summary>
    public partial class TipsDoc : UserControl, ITipsBase
    {
        public delegate void RemoveComleteEventHandler(object sender);
        /// <summary>
        /// Raised once an animated removal has taken the card out of its panel.
        /// </summary>
        public event RemoveComleteEventHandler RemoveComleteEvent;

        public bool EffectAnimationTag { get; set; } = true;

        private DocMessage data_context;
        private Panel parent_container = null;

        public TipsDoc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// context must be a DocMessage; the file name and the type icon both come from FilePath.
        /// </summary>
        public void UpdateContext(object context)
        {
            this.DataContext = context;
            this.data_context = context as DocMessage;
            this.txtFileName.Text = Path.GetFileName(this.data_context.FilePath);
            this.imageFileIcon.Source = UICommonTools.GetIconImageByFileName(this.data_context.FilePath);
            this.imageOriginIcon.Source = UICommonTools.GetImageByFilepath(this.data_context.OriginIcon);
        }

        public void InsertIntoParent(Panel parent_container, object data_context, bool animation, int index = 0)
        {
            this.parent_container = parent_container;
            this.UpdateContext(data_context);
            TipsPanelHelper.Insert(parent_container, this, index, animation);
        }

        public void RemoveTips(bool animation = true)
        {
            // The event is raised only after the fade; without animation, or before insertion, it
            // is never raised.
            TipsPanelHelper.Remove(this.parent_container, this, animation, () => RemoveComleteEvent?.Invoke(this));
        }

        public ConstDefine.TIPS_LEVEL GetTipsLevel()
        {
            return ConstDefine.TIPS_LEVEL.TIPS_LEVEL_NONE;
        }

        public long GetTipsTimestamp()
        {
            return GetDocTimestamp();
        }

        /// <summary>
        /// The document's receive time in seconds.
        /// </summary>
        public long GetDocTimestamp()
        {
            return this.data_context.DocTimestamp;
        }

        private void userControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Index is sent as its decimal string.
            DocVM.GetInstance().SetUIReply(ConstDefine.DOC_REPLY_EVENT.DOC_REPLY_EVENT_OPEN, this.data_context.Index.ToString());
        }
    }
}
