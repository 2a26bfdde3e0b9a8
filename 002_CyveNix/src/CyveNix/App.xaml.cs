/*
 * Copies up to eight positional command-line arguments into application Properties under fixed
 * keys, where other code can read them as strings, then picks a language resource dictionary. The
 * language comes from a LocaleName already stored in Properties, or else from the current user's
 * registry locale. That name selects a XAML dictionary under the language folder, which is merged
 * into the application resources. If that dictionary cannot be loaded, no language resources are
 * added.
 */
using System.Data;
using System.Linq;
using System.Windows;
using Microsoft.Win32;

namespace CyveNix
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            if (e.Args != null)
            {
                // Each count check guards its index, so with three arguments only the first three
                // keys are set and the rest stay absent, reading back as null.
                if (e.Args.Count() > 0)
                {
                    this.Properties["connectWayArgs"] = e.Args[0];
                }
                if (e.Args.Count() > 1)
                {
                    this.Properties["headphoneNameArgs"] = e.Args[1];
                }
                if (e.Args.Count() > 2)
                {
                    this.Properties["headphoneModelArgs"] = e.Args[2];
                }
                if (e.Args.Count() > 3)
                {
                    this.Properties["headphoneMac"] = e.Args[3];
                }
                if (e.Args.Count() > 4)
                {
                    this.Properties["LeftBatteryLevel"] = e.Args[4];
                }
                if (e.Args.Count() > 5)
                {
                    this.Properties["RightBatteryLevel"] = e.Args[5];
                }
                if (e.Args.Count() > 6)
                {
                    this.Properties["BatteryCaseLevel"] = e.Args[6];
                }
                if (e.Args.Count() > 7)
                {
                    this.Properties["BatteryCharging"] = e.Args[7];
                }
                base.OnStartup(e);

                LoadLanguageResource();
            }
        }

        /// <summary>
        /// 从注册表读取系统语言
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentLanguage()
        {
            // Stays empty when the International key is missing, which makes the resource path
            // fall back to a name that will not load.
            string colID = "";
            RegistryKey currUser = Microsoft.Win32.Registry.CurrentUser;
            RegistryKey internationalKey = currUser.OpenSubKey("Control Panel\\International", true);
            if (internationalKey != null)
            {
                // LocaleName holds a culture name such as "en-US".
                colID = internationalKey.GetValue("LocaleName").ToString();
                internationalKey.Close();
            }
            currUser.Close();
            return colID;
        }

        /// <summary>
        /// 加载语言资源
        /// </summary>
        private void LoadLanguageResource()
        {
            string cultureinfo = "";
            // A LocaleName placed in Properties earlier wins and is used exactly as stored,
            // without upper-casing.
            if (Application.Current.Properties["LocaleName"] != null)
            { 
                cultureinfo = this.Properties["LocaleName"].ToString();
            }
            else
            {
                // Upper-cased before use, so "en-US" becomes "EN-US" and the file looked up is
                // language\EN-US.xaml.
                cultureinfo = GetCurrentLanguage().ToUpper();
                this.Properties["LocaleName"] = cultureinfo;
            }

            ResourceDictionary dictionary = null;
            try
            {
                // LoadComponent resolves the relative URI inside the application's assembly; a
                // missing entry throws, which the catch turns into a silent return.
                dictionary = Application.LoadComponent(new System.Uri(@"language\" + cultureinfo + ".xaml", System.UriKind.Relative)) as ResourceDictionary;
            }
            catch
            {
                //找不到指定文件
                return;
            }

            if (dictionary != null)
            {
                // Merging into application resources makes the localized keys visible to resource
                // lookups from every window.
                Resources.MergedDictionaries.Add(dictionary);
            }
        }
    }
}
