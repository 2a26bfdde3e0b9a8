/*
 * Reads the screen's DPI through a GDI+ Graphics and divides it by 96, making and disposing one
 * Graphics on each property read.
 */
using System;
using System.Drawing;

namespace MessageCenterUI.Common
{
    /// <summary>
    /// The primary screen's DPI scale against 96 DPI, for example 1.5 at 144 DPI.
    /// </summary>
    public class PrimaryScreen
    {
        public static double ScaleX
        {
            get
            {
                // A zero window handle gives a Graphics for the whole screen; using releases its
                // device context.
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return graphics.DpiX / 96.0;
                }
            }
        }

        public static double ScaleY
        {
            get
            {
                using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return graphics.DpiY / 96.0;
                }
            }
        }
    }
}
