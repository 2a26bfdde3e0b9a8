using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MonitorManage.Control
{
    public delegate void ItemChooseChangeEventHandler(object sender, bool ischeck);

    /// <summary>
    /// UserOption.xaml 的交互逻辑
    /// </summary>
    public partial class UserOption : UserControl
    {
        private bool isCheck = false;

        /// <summary>
        /// Raised when the option is checked, by the user or by code.
        /// </summary>
        public event ItemChooseChangeEventHandler ItemChooseChangeEvent;

        public UserOption()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting true marks the option and then raises ItemChooseChangeEvent, whose handler
        /// applies the preset and saves it with IsCheck already true.
        /// </summary>
        public bool IsCheck
        {
            get { return isCheck; }
            set
            {
                isCheck = value;
                ellipseCheck.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                if (value && ItemChooseChangeEvent != null)
                {
                    ItemChooseChangeEvent(this, value);
                }
            }
        }

        /// <summary>
        /// Unchecks the option without raising the event.
        /// </summary>
        public void Reset()
        {
            IsCheck = false;
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            IsCheck = true;
        }
    }
}
