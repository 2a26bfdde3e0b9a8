using MessageCenterUI.Common;
using MessageCenterUI.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MessageCenterUI.View.SimpleControls
{
    /// <summary>
    /// NewFunc.xaml 的交互逻辑. The notice of a new function, shown until it is clicked or read.
    /// </summary>
    public partial class NewFunc : UserControl
    {
        public NewFunc()
        {
            InitializeComponent();
        }

        public void Show(MessageNewFunc message)
        {
            this.DataContext = message;
            this.Visibility = Visibility.Visible;
        }

        public void Hide()
        {
            this.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// A click tells the service the notice was seen, by its Key, and hides it.
        /// </summary>
        private void userControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CommonTools.SendNewFuncReply(ConstDefine.NEW_FUNC_REPLY_EVENT.NEW_FUNC_REPLY_EVENT_CLICK, ((MessageNewFunc)this.DataContext).Key);
            Hide();
        }
    }
}
