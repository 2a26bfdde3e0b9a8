/*
 * Starts the message center window from command-line arguments. Startup registers a crash handler
 * and ends any other running copy of the same executable. It then reads positional arguments into
 * the static flags and loads one language dictionary. Finally it creates the main window, passes
 * it the feature flags, and picks its startup mode and text direction. The language must be set
 * before the right-to-left check, because that check reads currentLang.
 */
using MessageCenterUI.Common;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Interop;

namespace MessageCenterUI
{
    /// <summary>
    /// App.xaml 的交互逻辑
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Set to true by a first argument of "/r" and to false by "/n"; any other value keeps the
        /// default false. It chooses between StartUp and the close timer.
        /// </summary>
        public static bool wnd_show_tag = false;
        public static bool wnd_rtl_tag = false;
        /// <summary>
        /// Each feature flag defaults to true and is overwritten only when its argument is present:
        /// "1" gives true, and any other text gives false.
        /// </summary>
        public static bool is_support_power = true;
        public static bool is_support_phone = true;
        public static bool is_support_record = true;

        public static bool is_support_pad_extension = true;
        public static bool is_support_screen_cast = true;
        public static bool is_support_honor_share = true;

        /// <summary>
        /// Changes only when SetLanguage actually merges a dictionary. The right-to-left check
        /// builds a culture from this value.
        /// </summary>
        public static String currentLang = "EN-US";

        /// <summary>
        /// Positions in e.Args. Each read is guarded by Length &gt; index, so a later flag can only
        /// be given if every earlier position is filled.
        /// </summary>
        private const int MAIN_UI_OPEN_TYPE_INDEX = 0;
        private const int MAIN_UI_MULTILANGUAGE_INDEX = 1;
        private const int MAIN_UI_POWER_SUPPORT_INDEX = 2;
        private const int MAIN_UI_PHONE_SUPPORT_INDEX = 3;
        private const int MAIN_UI_RECORD_SUPPORT_INDEX = 4;
        private const int MAIN_UI_LANGUAGE_RTL_INDEX = 5;
        private const int MAIN_UI_SCREEN_CAST_INDEX = 6;
        private const int MAIN_UI_HONOR_SHARE_INDEX = 7;
        private const int MAIN_UI_PAD_EXTENSION_INDEX = 8;

        public static ModeSetBlurWindow modeSetBlurWindow = new ModeSetBlurWindow();

        /// <summary>
        /// Appends str to a fixed file, opening and closing the stream on each call.
        /// </summary>
        private void DebugPrint(String str)
        {
            StreamWriter sw = new StreamWriter(new FileStream(@"d:\File1.txt", FileMode.Append, FileAccess.Write));
            sw.Write(str);
            sw.Flush();
            sw.Close();
        }

        //多语言设置
        private void SetLanguage(String language) {
            // For example "ar_EG" becomes "AR-EG" and then "AR-SA", so every Arabic variant shares
            // one dictionary. An unsupported code such as "XX-YY" falls back to "EN-US".
            String subFix = language.Replace('_', '-').ToUpper();
            if (subFix.StartsWith("AR-")) {
                subFix = "AR-SA";
            }
            if (!UICommonTools.IsSupportLanguage(subFix)) {
                subFix = "EN-US";
            }
            // The as-cast gives null if the loaded XAML is not a ResourceDictionary, and then
            // nothing is merged.
            ResourceDictionary res = LoadComponent(new Uri("Language/" + subFix + ".xaml", UriKind.Relative))
                as ResourceDictionary;
            if (res != null) {
                // Merges only while no dictionary is merged yet, so the first successful call
                // wins. Later calls change neither the resources nor currentLang.
                if (Resources.MergedDictionaries.Count == 0) {
                    Resources.MergedDictionaries.Add(res);
                    currentLang = subFix;
                }
            }
        }

        /// <summary>
        /// Finds another process with this process's name whose main module path equals this
        /// assembly's location. Forward slashes are turned into backslashes before the paths are
        /// compared.
        /// </summary>
        static private Process GetRunningInstance()
        {
            Process currentProcess = Process.GetCurrentProcess();

            return Process.GetProcessesByName(currentProcess.ProcessName)
                .FirstOrDefault(p => p.Id != currentProcess.Id &&
                    p.MainModule.FileName
                    ==
                    Assembly.GetExecutingAssembly().Location.Replace("/", "\\"));
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            HnDumpFile.CPPDLL.RegisterCrashHandler(true, false, 1);
            LogTools.StopLogger();
            LogTools.LOGGER_DEBUG("MessageCenterUI start");

            // A copy of the same executable that is already running is killed so that only this
            // instance continues. If Kill throws, a warning is logged and startup goes on.
            Process before_process = GetRunningInstance();
            if (before_process != null)
            {
                LogTools.LOGGER_DEBUG("kill before process");

                try
                {
                    before_process.Kill();
                }
                catch
                {
                    LogTools.LOGGER_WARN("kill process FAIL");
                }
            }

			// 获取 Args主参数     wnd_show_tag控制是否延迟显示
            if (e.Args.Length > 0)
            {
                LogTools.LOGGER_DEBUG("e.Args[0] is " + e.Args[0].ToString());
                // The comparison ignores case, so "/R" also selects delayed display.
                if (e.Args[0].ToLower() == "/r")
                {
                    wnd_show_tag = true;
                }
                else if (e.Args[0].ToLower() == "/n")
                {
                    wnd_show_tag = false;
                }
            }

            //语言参数
            if (e.Args.Length > 1)
            {
                LogTools.LOGGER_DEBUG("e.Args[" + MAIN_UI_MULTILANGUAGE_INDEX + "] is " + e.Args[MAIN_UI_MULTILANGUAGE_INDEX].ToString());
                // The argument's value is only logged; the language itself comes from
                // UICommonTools.GetLanguage().
                SetLanguage(UICommonTools.GetLanguage());
                
            }

            //是否支持电源传输功能
            if (e.Args.Length > 2)
            {
                LogTools.LOGGER_DEBUG("e.Args[" + MAIN_UI_POWER_SUPPORT_INDEX + "] is " + e.Args[MAIN_UI_POWER_SUPPORT_INDEX].ToString());
                // For example, "1" gives true, while "0" or "true" gives false.
                is_support_power = (e.Args[MAIN_UI_POWER_SUPPORT_INDEX] == "1" ? true : false);
            }

            //是否支持手机请求
            if (e.Args.Length > 3)
            {
                LogTools.LOGGER_DEBUG("e.Args[" + MAIN_UI_PHONE_SUPPORT_INDEX + "] is " + e.Args[MAIN_UI_PHONE_SUPPORT_INDEX].ToString());
                is_support_phone = (e.Args[MAIN_UI_PHONE_SUPPORT_INDEX] == "1" ? true : false);
            }

            //是否支持录音功能
            if (e.Args.Length > 4)
            {
                LogTools.LOGGER_DEBUG("e.Args[" + MAIN_UI_RECORD_SUPPORT_INDEX + "] is " + e.Args[MAIN_UI_RECORD_SUPPORT_INDEX].ToString());
                is_support_record = (e.Args[MAIN_UI_RECORD_SUPPORT_INDEX] == "1" ? true : false);
            }

            //是否支持语言的从右向左
            if (e.Args.Length > 5)
            {
                LogTools.LOGGER_DEBUG("e.Args[" + MAIN_UI_LANGUAGE_RTL_INDEX  + "] is " + e.Args[MAIN_UI_LANGUAGE_RTL_INDEX].ToString());
                //语言从右向左的判断
                wnd_rtl_tag = new CultureInfo(currentLang, false).TextInfo.IsRightToLeft;

            }

            //是否支持投屏功能
            if (e.Args.Length > 6)
            {
                LogTools.LOGGER_DEBUG("e.Args[" + MAIN_UI_SCREEN_CAST_INDEX + "] is " + e.Args[MAIN_UI_SCREEN_CAST_INDEX].ToString());
                is_support_screen_cast = (e.Args[MAIN_UI_SCREEN_CAST_INDEX] == "1" ? true : false);
            }

            //是否支持多屏协同
            if (e.Args.Length > 7)
            {
                LogTools.LOGGER_DEBUG("e.Args[" + MAIN_UI_HONOR_SHARE_INDEX + "] is " + e.Args[MAIN_UI_HONOR_SHARE_INDEX].ToString());
                is_support_honor_share = (e.Args[MAIN_UI_HONOR_SHARE_INDEX] == "1" ? true : false);
            }

            //是否支持PAD扩展屏
            if (e.Args.Length > 8)
            {
                LogTools.LOGGER_DEBUG("e.Args[" + MAIN_UI_PAD_EXTENSION_INDEX + "] is " + e.Args[MAIN_UI_PAD_EXTENSION_INDEX].ToString());
                is_support_pad_extension = (e.Args[MAIN_UI_PAD_EXTENSION_INDEX] == "1" ? true : false);
            }

            // Show runs before the layout and mode calls, so those calls act on a window already
            // on screen.
            MainWindow win = new MainWindow();
            win.Show();

            win.InitToolsLayout(is_support_phone, is_support_record, is_support_screen_cast, is_support_honor_share, 
                                is_support_pad_extension);

            // With no arguments, or a first argument other than "/r", the else branch runs
            // SetCloseTimer(true).
            if (wnd_show_tag == true)
            {
                win.StartUp();
            }
            else
            {
                win.SetCloseTimer(true);
            }

            if (wnd_rtl_tag == true)
            {
                // Right-to-left layout is applied last, after the tools layout and the startup
                // mode are set.
                win.SetRTL();
            }
        }
    }
}
