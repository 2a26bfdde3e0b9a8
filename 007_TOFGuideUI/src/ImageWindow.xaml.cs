/*
 * Shows a guide image that can cycle through numbered PNG frames, and forwards key presses and
 * Alt+F4 to delegates the owner assigns instead of closing itself. SetAnimPicture must run before
 * ReloadAnimPicture, which steps the frame index and wraps back to the start. The Alt state is
 * tracked across the preview key-down and key-up handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace TOFGuideUI
{
    /// <summary>
    /// Interaction logic for ImageWindow.xaml
    /// </summary>
    public partial class ImageWindow : Window
    {
        /// <summary>
        /// exitFlag is true only on the Alt+F4 path; the key-down handler passes false.
        /// </summary>
        public delegate void CloseButtonClicked(bool exitFlag = false);
        public delegate void SpaceBarClicked();

        /// <summary>
        /// Set by the owner before the window takes input, since the handlers call them without
        /// checking for null.
        /// </summary>
        public CloseButtonClicked OnCloseButtonClicked;
        public SpaceBarClicked OnSpaceBarClicked;

        private Boolean AltKeyDown = false;

        /// <summary>
        /// Frame state: AnimPicIndex runs from AnimPicStartIndex to AnimPicEndIndex, and each frame
        /// path is the prefix followed by the index and ".png".
        /// </summary>
        private int AnimPicIndex;
        private int AnimPicStartIndex;
        private int AnimPicEndIndex;
        private string AnimPicPrefixString;

        public ImageWindow()
        {
            InitializeComponent();
        }

        public void SetAnimPicture(int startIndex, int endIndex, string prefixString)
        {
            AnimPicStartIndex = startIndex;
            AnimPicEndIndex = endIndex;
            AnimPicIndex = AnimPicStartIndex;
            AnimPicPrefixString = prefixString;
            GuideImage.Source = new BitmapImage(new Uri("pack://application:,,,/" + AnimPicPrefixString + AnimPicIndex.ToString() + ".png"));
        }

        /// <summary>
        /// Shows the next frame and wraps after the last, so with start 1 and end 3 the calls show
        /// 2, 3, 1, 2. The wrap needs the index to equal endIndex exactly, so endIndex must be
        /// reachable from startIndex in steps of one.
        /// </summary>
        public void ReloadAnimPicture()
        {
            if (AnimPicIndex == AnimPicEndIndex)
            {
                AnimPicIndex = AnimPicStartIndex;
            }
            else
            {
                AnimPicIndex++;
            }
            GuideImage.Source = new BitmapImage(new Uri("pack://application:,,,/" + AnimPicPrefixString + AnimPicIndex.ToString() + ".png"));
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
            // While Alt is held, WPF reports Key.System and puts the real key in SystemKey, so
            // both cases are read here.
            Key key = (e.Key == Key.System ? e.SystemKey : e.Key);

            // Only an Alt key sets the flag, so a plain F4 press does not count as Alt+F4.
            if ((key == Key.LeftAlt) || (key == Key.RightAlt))
            {
                AltKeyDown = true;
            }
            if (key == Key.F4 && AltKeyDown)
            {
                // Marked handled so the window's default Alt+F4 close does not run; the owner
                // decides through the callback.
                e.Handled = true;
                OnCloseButtonClicked(true);
            }
        }

        private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            Key key = (e.Key == Key.System ? e.SystemKey : e.Key);
            // Only releasing Alt clears the flag; once Alt has set it, it stays set until an Alt
            // key-up.
            if ((key == Key.LeftAlt) || (key == Key.RightAlt))
            {
                AltKeyDown = false;
            }
        }
    }
}
