using System.Globalization;
using System.Windows;
using Microsoft.Win32;

namespace MonitorManage.Model
{
    /// <summary>
    /// The user's language and the window layout that goes with it.
    /// </summary>
    public static class LanguageChange
    {
        /// <summary>
        /// The user's locale name, e.g. "en-US", or "" when it is not set.
        /// </summary>
        public static string GetCurrentLanguage()
        {
            string language = "";
            RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Control Panel\International");
            if (key != null)
            {
                language = key.GetValue("LocaleName", "").ToString();
                key.Close();
            }
            return language;
        }

        /// <summary>
        /// Lays the window out right-to-left for a right-to-left language, e.g. ar-SA.
        /// </summary>
        public static void SetLayoutFromLanguage(Window window)
        {
            bool rightToLeft = false;
            try
            {
                rightToLeft = CultureInfo.GetCultureInfo(GetCurrentLanguage()).TextInfo.IsRightToLeft;
            }
            catch (CultureNotFoundException)
            {
            }
            window.FlowDirection = rightToLeft ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
        }
    }
}
