/*
 * Loads a localized string dictionary at startup. The first command-line argument names a
 * language, which is mapped to a XAML file in the language folder and merged into the application
 * resources, so FindResource lookups in the windows return its strings.
 */
using System;
using System.Windows;
namespace OobePCManagerUpgrade
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Maps the name to a file: exactly "en-US" becomes root, and anything else is upper-cased,
        /// so "zh-cn" loads language\ZH-CN.xaml. A failed load returns and leaves the resources
        /// unchanged.
        /// </summary>
        private void LoadLanguageResource(string langName)
        {
            if (langName == null)
                return;
            langName = "en-US" == langName ? "root" : langName.ToUpper();
            ResourceDictionary langRd = null;
            try
            {
                langRd = LoadComponent(new Uri("language\\" + langName + ".xaml", UriKind.Relative)) as ResourceDictionary;
            }
            catch
            {
                return;
            }
            if (langRd != null)
                Resources.MergedDictionaries.Add(langRd);
        }
        
        
        private static string GetCurrentLanguage()
        {
            var value = "";
            var regCurUser = Microsoft.Win32.Registry.CurrentUser;
            var regInt = regCurUser.OpenSubKey("Control Panel\\International", true);
            if (regInt != null)
            {
                value = regInt.GetValue("LocaleName").ToString();
                regInt.Close();
            }
            regCurUser.Close();
            return value;
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // With no arguments the name is null and nothing is merged.
            LoadLanguageResource(e.Args.Length > 0 ? e.Args[0] : null);
        }
    }
}
