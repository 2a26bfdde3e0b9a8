/*
 * Starts the application: it exits at once if another process from the same executable is already
 * running. Otherwise it reads a language tag and an optional remind flag from the command line
 * into the shared Curlanguage state, merges the matching language dictionary into the application
 * resources, and picks the first window to open. The windows later read that shared state and look
 * up their text in the merged resources.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace OobePCManager
{
    public partial class App : Application
    {
        /// <summary>
        /// Maps the tag to a dictionary file under language: "en-US" becomes root and any other tag
        /// is upper-cased, so "zh-cn" loads language\ZH-CN.xaml. A file that fails to load is
        /// ignored and the existing resources stay in use.
        /// </summary>
        private void LoadLanguageResource(string langName)
        {
            if (langName == null)
            {
            }
            else
            {
                if (langName == "en-US")
                {
                    langName = "root";
                }
                else
                {
                    langName = langName.ToUpper();
                }

                ResourceDictionary languageDictionary = null;
                try
                {
                    languageDictionary = Application.LoadComponent(new Uri("language\\" + langName + ".xaml", UriKind.Relative)) as ResourceDictionary;
                }
                catch
                {
                    return;
                }

                if (languageDictionary != null)
                {
                    Resources.MergedDictionaries.Add(languageDictionary);
                }
            }
        }

        /// <summary>
        /// Reads LocaleName under the user's international settings, and returns an empty string
        /// when that key cannot be opened.
        /// </summary>
        private static string GetCurrentLanguage()
        {
            string CurLanguage = "";
            Microsoft.Win32.RegistryKey constKeyCurrentUser = Microsoft.Win32.Registry.CurrentUser;
            Microsoft.Win32.RegistryKey pMUIRegKey = constKeyCurrentUser.OpenSubKey("Control Panel\\International", true);
            if (pMUIRegKey != null)
            {
                CurLanguage = pMUIRegKey.GetValue("LocaleName").ToString();

                pMUIRegKey.Close();
            }

            constKeyCurrentUser.Close();
            return CurLanguage;
        }

        private static Process GetRunningInstance()
        {
            Process current = Process.GetCurrentProcess();

            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            // Only another process started from this same executable counts as a running instance.
            return processes.FirstOrDefault(p => p.Id != current.Id && p.MainModule.FileName == Assembly.GetExecutingAssembly().Location.Replace("/", "\\"));
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Process proc = GetRunningInstance();

            if (proc != null)
            {
                // Shutdown does not end this method by itself, so it returns here.
                Shutdown();
                return;
            }

            // The first argument is the language tag: it is stored for use in link URLs and also
            // selects the resource dictionary.
            if (e.Args.Length > 0)
            {
                Curlanguage.Name = e.Args[0];

                LoadLanguageResource(e.Args[0]);
            }

            // The remind flag counts only with exactly two arguments, and its text is compared
            // case-insensitively. Text other than true or false leaves IsRemind at its default
            // false.
            if (e.Args.Length == 2)
            {
                if (e.Args[1].ToLower() == "true")
                {
                    Curlanguage.IsRemind = true;
                }
                else if (e.Args[1].ToLower() == "false")
                {
                    Curlanguage.IsRemind = false;
                }
            }
            else
            {
                Curlanguage.IsRemind = false;
            }

            // StartupUri is set inside the Startup handler, so the chosen window is the one WPF
            // opens when startup finishes.
            if (Curlanguage.IsRemind)
            {
                Application.Current.StartupUri = new Uri("OobeRemindWnd.xaml", UriKind.Relative);
            }
            else
            {
                Application.Current.StartupUri = new Uri("MainWindow.xaml", UriKind.Relative);
            }
        }
    }
}
