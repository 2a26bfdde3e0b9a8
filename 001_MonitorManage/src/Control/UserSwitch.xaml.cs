using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MonitorManage.Control
{
    /// <summary>
    /// UserSwitch.xaml 的交互逻辑
    /// </summary>
    public partial class UserSwitch : UserControl
    {
        public static readonly RoutedEvent OpenEvent = EventManager.RegisterRoutedEvent(
            "Open", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UserSwitch));
        public static readonly RoutedEvent CloseEvent = EventManager.RegisterRoutedEvent(
            "Close", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UserSwitch));

        private bool isChecked = false;

        public UserSwitch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised when the user turns the switch on.
        /// </summary>
        public event RoutedEventHandler Open
        {
            add { AddHandler(OpenEvent, value); }
            remove { RemoveHandler(OpenEvent, value); }
        }

        /// <summary>
        /// Raised when the user turns the switch off.
        /// </summary>
        public event RoutedEventHandler Close
        {
            add { AddHandler(CloseEvent, value); }
            remove { RemoveHandler(CloseEvent, value); }
        }

        /// <summary>
        /// Setting this only shows the state; Open and Close come from the user's clicks.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                borderTrack.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString(value ? "#256FFF" : "#CCCCCC"));
                ellipseThumb.HorizontalAlignment = value ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// The state is changed before the event, so handlers read the new IsChecked.
        /// </summary>
        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            IsChecked = !IsChecked;
            RaiseEvent(new RoutedEventArgs(IsChecked ? OpenEvent : CloseEvent, this));
        }
    }
}
