using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;

namespace Util.Window
{
    /// <summary>
    /// Removes a window's caption icon.
    /// </summary>
    public static class IconHelper
    {
        private const uint WM_SETICON = 0x0080;
        private static readonly IntPtr ICON_SMALL = new IntPtr(0);
        private static readonly IntPtr ICON_BIG = new IntPtr(1);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Clears the small and the big icon. Called from OnSourceInitialized, when the handle exists.
        /// </summary>
        public static void RemoveIcon(System.Windows.Window window)
        {
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            SendMessage(hwnd, WM_SETICON, ICON_SMALL, IntPtr.Zero);
            SendMessage(hwnd, WM_SETICON, ICON_BIG, IntPtr.Zero);
        }
    }
}
