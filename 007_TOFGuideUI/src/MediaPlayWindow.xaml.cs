/*
 * Hosts media playback without closing itself: key presses, Alt+F4 and window activation are
 * forwarded to delegates the owner assigns before showing it. Alt is tracked between the preview
 * key-down and key-up handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace TOFGuideUI
{
    /// <summary>
    /// Interaction logic for MediaPlayWindow.xaml
    /// </summary>
    public partial class MediaPlayWindow : Window
    {
        /// <summary>
        /// exitFlag defaults to false for callers that omit it.
        /// </summary>
        public delegate void CloseButtonClicked(bool exitFlag = false);
        public delegate void SpaceBarClicked();
        public delegate void WindowActivated();

        public CloseButtonClicked OnCloseButtonClicked;
        public SpaceBarClicked OnSpaceBarClicked;
        /// <summary>
        /// Raised on every activation, so the owner's handler runs again each time the window
        /// regains focus.
        /// </summary>
        public WindowActivated OnWindowActivated;

        private Boolean AltKeyDown = false;

        public MediaPlayWindow()
        {
            InitializeComponent();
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

        private void Window_Activated(object sender, EventArgs e)
        {
            OnWindowActivated();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Key.System stands for a key pressed with Alt down; SystemKey then holds the real
            // key, such as F4.
            Key key = (e.Key == Key.System ? e.SystemKey : e.Key);

            // Only an Alt key sets the flag, so a bare F4 press is not treated as Alt+F4.
            if ((key == Key.LeftAlt) || (key == Key.RightAlt))
            {
                AltKeyDown = true;
            }
            if (key == Key.F4 && AltKeyDown)
            {
                // Handled stops the default Alt+F4 close, and the callback gets true to mark the
                // request as an exit.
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
