/*
 * Shows a small tips window with a stretched background image; its title size depends on the
 * upper-case "LocaleName" property that App sets at startup. The close button and key presses go
 * to owner-assigned delegates rather than closing the window here, and the Alt state is tracked
 * across the preview key handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace TOFGuideUI
{
    /// <summary>
    /// Interaction logic for TipsWindow.xaml
    /// </summary>
    public partial class TipsWindow : Window
    {
        /// <summary>
        /// Owner callbacks; exitFlag marks the Alt+F4 path.
        /// </summary>
        public delegate void CloseButtonClicked(bool exitFlag = false);
        public delegate void SpaceBarClicked();

        public CloseButtonClicked OnCloseButtonClicked;
        public SpaceBarClicked OnSpaceBarClicked;

        private Boolean AltKeyDown = false;

        public TipsWindow()
        {
            InitializeComponent();

            ImageBrush imgBrush = new ImageBrush();
            imgBrush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/image/bg_small_popup_@2x.png"));
            imgBrush.Stretch = Stretch.Fill;
            this.Background = imgBrush;

            string locale = Application.Current.Properties["LocaleName"].ToString();
            // The comparison is exact, so it relies on App upper-casing the name: "en-us" given on
            // the command line becomes "EN-US" and gets 17. Three locales get 17 points, ten get
            // 16, and any other locale keeps its existing size.
            if (locale == "RU-RU" || locale == "SV-SE" || locale == "EN-US")
            {
                TipsTitle.FontSize = 17;
            }
            else if (locale == "DE-DE" || locale == "EL-GR" || locale == "ES-ES" ||
                locale == "FI-FI" || locale == "FR-CA" || locale == "FR-FR" ||
                locale == "IT-IT" || locale == "NL-NL" ||
                locale == "PT-PT" || locale == "TR-TR")
            {
                TipsTitle.FontSize = 16;
            }
        }

        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            // The close button counts as a plain close, not an exit, so it passes false.
            OnCloseButtonClicked(false);
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyStates == Keyboard.GetKeyStates(Key.Escape))
            {
                OnCloseButtonClicked(false);
            }
            else if (e.KeyStates == Keyboard.GetKeyStates(Key.Space))
            {
                OnSpaceBarClicked();
            }
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key key = (e.Key == Key.System ? e.SystemKey : e.Key);

            // Only an Alt key sets the flag, so F4 without Alt does not exit.
            if ((key == Key.LeftAlt) || (key == Key.RightAlt))
            {
                AltKeyDown = true;
            }
            if (key == Key.F4 && AltKeyDown)
            {
                // Stops the default Alt+F4 close, so the owner receives the exit request through
                // the callback with true.
                e.Handled = true;
                OnCloseButtonClicked(true);
            }
        }

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            Key key = (e.Key == Key.System ? e.SystemKey : e.Key);
            if ((key == Key.LeftAlt) || (key == Key.RightAlt))
            {
                AltKeyDown = false;
            }
        }
    }
}
