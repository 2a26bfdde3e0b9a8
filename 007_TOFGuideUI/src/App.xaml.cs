/*
 * Runs the guide UI as a single instance. Startup arguments go into application properties, a
 * per-locale resource dictionary is merged in, and a named mutex shuts down any second copy. The
 * windows' constructors read the "LocaleName" property set here, so it has to exist before they
 * are built.
 */
using System;
using System.Linq;
using System.Windows;

using System.Windows.Controls;

namespace TOFGuideUI
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Held in a field so the owned mutex stays referenced while the app runs.
        /// </summary>
        System.Threading.Mutex uniqueMutex;

        protected override void OnStartup(StartupEventArgs e)
        {
            if (e.Args != null)
            {
                if(e.Args.Count() > 0)
                {
                    // The first argument is kept under "Args"; MainWindow's constructor reads it to choose
                    // the guide (wave, press or popup) or the guide pages.
                    this.Properties["Args"] = e.Args[0];
                }
                if(e.Args.Count() > 1)
                {
                    // Upper-cased so exact locale checks in the windows match; for example "en-us"
                    // becomes "EN-US".
                    this.Properties["LocaleName"] = e.Args[1].ToUpper();
                }
            }

            base.OnStartup(e);

            LoadLanguageResource();

            bool ret;
            // ret is true only when this call created the mutex; a second process finds it already
            // existing and shuts down, after its language load.
            uniqueMutex = new System.Threading.Mutex(true, "TOFGuideUI", out ret);
            if (ret == false)
            {
                Application.Current.Shutdown();
            }
        }

        public static string GetCurrentLanguage()
        {
            string LocaleName = ""; //zh-CN
            Microsoft.Win32.RegistryKey myRegistryCurrentUser = Microsoft.Win32.Registry.CurrentUser;
            Microsoft.Win32.RegistryKey myRegistryLanguageKey = myRegistryCurrentUser.OpenSubKey("Control Panel\\International", true);
            if (myRegistryLanguageKey != null)
            {
                LocaleName = myRegistryLanguageKey.GetValue("LocaleName").ToString();
                myRegistryLanguageKey.Close();
            }
            myRegistryCurrentUser.Close();

            return LocaleName;
        }

        /// <summary>
        /// A locale given on the command line wins over the registry value, and the chosen name is
        /// left in the "LocaleName" property for the windows to read.
        /// </summary>
        private void LoadLanguageResource()
        {
            string LocaleName = "";
            if (Application.Current.Properties["LocaleName"] != null)
            {
                LocaleName = this.Properties["LocaleName"].ToString();
            }
            else
            {
                LocaleName = GetCurrentLanguage().ToUpper();
                this.Properties["LocaleName"] = LocaleName;
            }

            ResourceDictionary dict = null;
            try
            {
                // An unknown locale, such as "XX-YY", throws here and is swallowed; the English
                // dictionary merged in App.xaml then supplies every text.
                dict = Application.LoadComponent(new Uri("language\\" + LocaleName + ".xaml", UriKind.Relative)) as ResourceDictionary;
            }
            catch
            {
                return;
            }
            if (dict != null)
            {
                // Added last, so its keys take precedence over dictionaries merged earlier.
                this.Resources.MergedDictionaries.Add(dict);
            }
        }
    }
}
