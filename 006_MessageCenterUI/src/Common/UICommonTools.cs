/*
 * Static helpers for the message center WPF UI. Most are thin wrappers that read or write per-user
 * registry values, post IPC messages or data reports through CommonTools, or call native exports
 * of MessageCenterUITrans.dll. File-type icons come from the shell's jumbo image list, one per
 * extension, and are cached in a shared dictionary under a single lock. SetHTMLLanguage turns
 * markup into a list of styled segments and renders them twice: as Inlines in a TextBlock for
 * display, and as a FormattedText returned for measuring. If anything throws, it falls back to
 * plain text.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Windows.Controls;
using MessageCenterUI.Common;
using MessageCenterUI.Resource;

namespace MessageCenterUI.Common
{
    public class UICommonTools
    {
        /// <summary>
        /// Keyed by "*" plus the lowercased extension. It is read and written only inside lock
        /// (icon_locker), and the shown code only adds entries.
        /// </summary>
        private static Dictionary<String, BitmapSource> dictionary_icon = new Dictionary<String, BitmapSource>();

        private static object icon_locker = new object();
        /// <summary>
        /// Number of attempts made for one extension before the default image is returned.
        /// </summary>
        private const int GET_ICON_RETRY_TIMES = 3;
        /// <summary>
        /// Logical size in device-independent units. It is multiplied by
        /// PrimaryScreen.ScaleX/ScaleY and rounded, e.g. 56 × 1.5 gives an 84-pixel bitmap.
        /// </summary>
        private const int ICON_WIDTH = 56;
        private const int ICON_HEIGHT = 56;

        #region 模式设置
        public enum MODE_TYPE
        {
            DUPLICATE_MOD = 0,
            EXTEND_MOD = 1,
            BASE_MOD = 2,
            DISCONNECT = 3
        }

        // 投音
        public enum AUDIO_PLAY_DEVICE
        {
            MUTE = -1,
            PC_PLAY = 0,
            PAD_PLAY = 1
        }

        #endregion

        #region 截图
        public enum SNIPPER_TYPE
        {
            SNIPPER_TYPE_RECT = 0,    //矩形截图
            SNIPPER_TYPE_WND = 1,      // 窗口技术
            SNIPPER_TYPE_SCREEN = 2,   // 全屏截图
            SNIPPER_TYPE_ARBITARY = 3  // 任意矩阵截图
        }
        [DllImport("MessageCenterUITrans.dll", EntryPoint = "OpenSnipper")]
        private static extern void OpenSnipper(SNIPPER_TYPE snipper_type);
        #endregion

        #region 获取文件icon
        /// <summary>
        /// Keeps its leading backslash because it goes to the CommonTools registry helpers. The
        /// direct OpenSubKey calls below use paths without one.
        /// </summary>
        private const string SETTING_DIR = @"\Software\HONOR\PCManager\setting";
        private const string DEFAULT_FILE_IMAGE = "pack://application:,,,/MessageCenterUI;component/Resource/Image/ic_msg_Document.png";
        /// <summary>
        /// With UseFileAttributes, the shell resolves the icon from the name alone, so a pattern
        /// such as "*.pdf" works without any file on disk. The result is an index into the system
        /// image list.
        /// </summary>
        private static int GetIconIndex(string pszFile)
        {
            SHFILEINFO sfi = new SHFILEINFO();

            Shell32.SHGetFileInfo(pszFile, 0,
                    ref sfi, (uint)Marshal.SizeOf(sfi),
                    (uint)(SHGFI.SysIconIndex | SHGFI.UseFileAttributes));

            return sfi.iIcon;
        }

        /// <summary>
        /// Asks the shell for the jumbo image list through the IImageList interface id, then draws
        /// the icon at iImage into a new HICON. It returns IntPtr.Zero if the list is unavailable
        /// or GetIcon yields no handle. The caller must destroy any handle it gets back.
        /// </summary>
        private static IntPtr GetJumboIcon(int iImage)
        {
            IImageList imageList = null;
            Guid iidImageList = new Guid("192B9D83-50FC-457B-90A0-2B82A8B5DAE1");

            //超大图标
            Shell32.SHGetImageList((int)SHIL.SHIL_JUMBO, ref iidImageList, ref imageList);

            IntPtr hIcon = IntPtr.Zero;

            if (imageList != null)
            {
                //获取图标句柄
                imageList.GetIcon(iImage, (int)ImageListDrawItemConstants.ILD_TRANSPARENT | (int)ImageListDrawItemConstants.ILD_IMAGE, ref hIcon);
            }

            return hIcon;
        }

        /// <summary>
        /// Returns a cached or freshly fetched shell icon for the file's extension. Empty names,
        /// names Path rejects, and icons that still fail after the retries all give the packaged
        /// default document image.
        /// </summary>
        public static BitmapSource GetIconImageByFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                LogTools.LOGGER_DEBUG("filename is null or empty");
                return new BitmapImage(new Uri(DEFAULT_FILE_IMAGE));
            }

            // E.g. "Report.PDF" becomes the key "*.pdf", and a name with no extension becomes just
            // "*".
            string file_extension = "*";
            try
            {
                file_extension += Path.GetExtension(fileName)?.ToLower();
            }
            catch (Exception)
            {
                Debugger.Log(0, "EXCEPTION", "invalid file name:" + fileName);
                return new BitmapImage(new Uri(DEFAULT_FILE_IMAGE));
            }

            // The lock spans both the lookup and the shell calls, so two threads asking for the
            // same extension do not fetch it twice.
            lock (icon_locker)
            {
                if (dictionary_icon.ContainsKey(file_extension))
                {
                    return dictionary_icon[file_extension];
                }
                else
                {
                    int retry = 0;
                    IntPtr handle = IntPtr.Zero;
                    BitmapSource bitmapSource = null;

                    // Up to GET_ICON_RETRY_TIMES attempts. The first non-zero handle ends the
                    // loop.
                    do
                    {
                        handle = GetJumboIcon(GetIconIndex(file_extension));

                        if (handle != IntPtr.Zero)
                        {
                            System.Drawing.Icon icon = System.Drawing.Icon.FromHandle(handle);

                            // Copies the icon pixels into a WPF bitmap at the scaled size, so the
                            // native icon can be freed straight after.
                            bitmapSource = Imaging.CreateBitmapSourceFromHIcon(
                                icon.Handle,
                                new Int32Rect(0, 0, icon.Width, icon.Height),
                                BitmapSizeOptions.FromWidthAndHeight((int)Math.Round(ICON_WIDTH * PrimaryScreen.ScaleX),
                                                                        (int)Math.Round(ICON_HEIGHT * PrimaryScreen.ScaleY)));
                            Shell32.DestroyIcon(icon.Handle);

                            break;
                        }
                        else
                        {
                            retry++;
                            LogTools.LOGGER_DEBUG("GetIconByFileName icon is null file_extension is" + file_extension + " and retry is " + retry);
                        }

                    } while (retry < GET_ICON_RETRY_TIMES);

                    // Failures are not cached, so the next call for this extension tries the shell
                    // again.
                    if (bitmapSource != null)
                    {
                        dictionary_icon[file_extension] = bitmapSource;
                        return bitmapSource;
                    }
                    else
                    {
                        return new BitmapImage(new Uri(DEFAULT_FILE_IMAGE));
                    }
                }
            }
        }
        #endregion

        #region 获取本地系统语言

        /// <summary>
        /// Reads LocaleName from HKCU\Control Panel\International, or leaves the empty string if
        /// that key is missing.
        /// </summary>
        public static string GetLanguage()
        {
            string language = string.Empty;
            RegistryKey hklm = Registry.CurrentUser;
            RegistryKey hk = hklm.OpenSubKey(@"Control Panel\International", true);
            if (hk != null)
            {
                language = hk.GetValue("LocaleName")?.ToString();
                hk.Close();
            }

            // 语言兼容处理, 白俄罗斯 "en-BY"->>"ru-RU"
            if (language.Substring(language.Length - 2, 2) == "BY"
                || language.Substring(language.Length - 2, 2) == "by")
            {
                language = "ru-RU";
            }

            hklm.Close();
            return language;
        }
        #endregion

        #region 获取支持的语言
        /// <summary>
        /// Matching is exact and case-sensitive against upper-case codes, so "EN-US" returns true
        /// and "en-US" returns false. Callers must upper-case first.
        /// </summary>
        public static bool IsSupportLanguage(String language)
        {
            bool ret = false;
            switch (language)
            {
                case "AR-SA":
                case "CS-CZ":
                case "DA-DK":
                case "DE-DE":
                case "EL-GR":
                case "EN-GB":
                case "EN-US":
                case "ES-ES":
                case "ES-MX":
                case "FI-FI":
                case "FR-CA":
                case "FR-FR":
                case "IT-IT":
                case "JA-JP":
                case "KO-KR":
                case "NB-NO":
                case "NL-NL":
                case "PL-PL":
                case "PT-PT":
                case "RU-RU":
                case "SV-SE":
                case "TH-TH":
                case "TR-TR":
                case "ZZ-ZX":
                case "ZH-CN":
                    ret = true;
                    break;
                default:
                    break;
            }

            return ret;
        }
        #endregion

        #region 最近文件功能开关

        /// <summary>
        /// True when the value cannot be read or when it equals 1. A stored 0 or 2 gives false.
        /// </summary>
        public static bool GetRecDocRequireRegValue()
        {
            int value = 1;
            return !CommonTools.GetCurUserRegistInt(SETTING_DIR, ConstDefine.RECENT_DOC_KEY, ref value) || value == 1;
        }

        public static void SetRecDocRequireRegValue(int value)
        {
            CommonTools.SetCurUserRegistInt(SETTING_DIR, ConstDefine.RECENT_DOC_KEY, value);
        }

        public static bool GetRecClipboardRequireRegValue()
        {
            int value = 1;
            return !CommonTools.GetCurUserRegistInt(SETTING_DIR, ConstDefine.RECENT_CLIPBOARD_KEY, ref value) || value == 1;
        }

        public static void SetRecClipboardRequireRegValue(int value)
        {
            CommonTools.SetCurUserRegistInt(SETTING_DIR, ConstDefine.RECENT_CLIPBOARD_KEY, value);
        }

        /// <summary>
        /// Ignores the helper's result and only checks whether value is 1 afterwards. value starts
        /// at 1, so it stays true unless the helper writes something else.
        /// </summary>
        public static bool GetAutoRecordDocValue()
        {
            int value = 1;
            CommonTools.GetCurUserRegistInt(SETTING_DIR, "recorddocs", ref value);
            return value == 1;
        }

        public static bool GetAutoRecordClipboardValue()
        {
            int value = 1;
            CommonTools.GetCurUserRegistInt(SETTING_DIR, "recordclipboards", ref value);
            return value == 1;
        }
        #endregion

        #region 无线连接相关

        // 获取授权
        public static bool DevicePairedIsAuthorized()
        {
            // Convert.ToString of a missing value gives "", TryParse then fails and leaves 0, and
            // the result is false. Any non-zero number gives true.
            UInt32 value = 0;
            RegistryKey hklm = Registry.CurrentUser;
            RegistryKey hk = hklm.OpenSubKey(@"Software\HONOR\PCManager\Synergy\PairPhone2", true);
            if (hk != null)
            {
                UInt32.TryParse(Convert.ToString(hk.GetValue("PairedIsAuthorized")), out value);
                hk.Close();
                hk = null;
            }
            hklm.Close();
            return value != 0;
        }

        // 获取手机账号是否和电脑账号有相同账号
        public static int SameAccountQuery()
        {
            // Returns the raw stored integer, or 0 when the key or value is missing or not
            // numeric.
            int value = 0;
            RegistryKey hklm = Registry.CurrentUser;
            RegistryKey hk = hklm.OpenSubKey(@"Software\HONOR\PCManager\Synergy\PairPhone2", true);
            if (hk != null)
            {
                int.TryParse(Convert.ToString(hk.GetValue("PairDeviceAccountInfo")), out value);
                hk.Close();
            }
            hklm.Close();

            return value;
        }

        // 开启跨设备接续连接
        public static ConstDefine.PHONE_HANDOFF_STATUS PhoneSwitchStatusQuery()
        {
            // Only a stored 1 maps to SupportCLose. Everything else, including a missing key, maps
            // to SupportOpen.
            int value = 0;
            RegistryKey hklm = Registry.CurrentUser;
            RegistryKey hk = hklm.OpenSubKey(@"Software\HONOR\PCManager\Synergy\PairPhone2", true);
            if (hk != null)
            {
                int.TryParse(Convert.ToString(hk.GetValue("MultiDeviceSyncSwitch")), out value);
                hk.Close();
                hk = null;
            }
            hklm.Close();
            if (value == 1)
            {
                return ConstDefine.PHONE_HANDOFF_STATUS.SupportCLose;
            }
            else
            {
                return ConstDefine.PHONE_HANDOFF_STATUS.SupportOpen;
            }
        }

        /// <summary>
        /// True only when PairedDeviceReconnectPermit is non-zero and DevType is exactly 0. DevType
        /// starts at -1, so it gives false unless the helper writes 0.
        /// </summary>
        public static bool IsShowPhoneConnectUI()
        {
            int value = 1;
            int upgrade_step = -1;
            CommonTools.GetCurUserRegistInt(@"\SOFTWARE\HONOR\PCManager\Synergy\PairPhone2", "PairedDeviceReconnectPermit", ref value);
            CommonTools.GetCurUserRegistInt(@"\SOFTWARE\HONOR\PCManager\Synergy\PairPhone2", "DevType", ref upgrade_step);

            return (value != 0) && (upgrade_step == 0);
        }

        // 获取手机名称
        public static string GetPhoneName()
        {
            // Returns " " when the key is missing. If the key exists but DevName does not, the ?.
            // makes the result null instead.
            string phone_name = " ";
            RegistryKey hklm = Registry.CurrentUser;
            RegistryKey hk = hklm.OpenSubKey(@"SOFTWARE\HONOR\PCManager\Synergy\PairPhone2", true);
            if (hk != null)
            {
                phone_name = hk.GetValue("DevName")?.ToString();
                hk.Close();
            }
            hklm.Close();
            return phone_name;
        }

        #endregion

        #region 截图相关

        // 获取截图类型
        public static SNIPPER_TYPE GetSnipperType()
        {
            // Reads up to 256 raw bytes of SniperType, decodes them as UTF-16 and cuts at the
            // first NUL. E.g. "1" becomes SNIPPER_TYPE_WND. A failed read or non-numeric text
            // gives SNIPPER_TYPE_SCREEN, and other integers are cast unchanged.
            byte[] dataValue = new byte[256];

            String strMainKey = @"\Software\PCManager\MessageTips";
            if ((CommonTools.GetCurUserRegistValue(strMainKey, "SniperType", dataValue, 256) == true))
            {
                String data = System.Text.Encoding.Unicode.GetString(dataValue);
                data = data.Substring(0, data.IndexOf('\0'));

                int type = 0;
                if (int.TryParse(data, out type))
                {
                    return (SNIPPER_TYPE)type;
                }

                return SNIPPER_TYPE.SNIPPER_TYPE_SCREEN;
            }

            return SNIPPER_TYPE.SNIPPER_TYPE_SCREEN;
        }

        #endregion

        #region 扩展模式
        /// <summary>
        /// Returns the stored "mode" cast straight to MODE_TYPE, or EXTEND_MOD when it cannot be
        /// read.
        /// </summary>
        public static MODE_TYPE GetExtendType()
        {
            Int32 dataValue = 0;
            String strMainKey = "";
            strMainKey = @"\Software\HONOR\PCManager\setting";
            if ((CommonTools.GetCurUserRegistInt(strMainKey, "mode", ref dataValue) == true))
            {
                return (MODE_TYPE)dataValue;
            }
            return MODE_TYPE.EXTEND_MOD;
        }

        /// <summary>
        /// Writes the registry value first, then posts the same integer as an IPC message.
        /// </summary>
        public static void SetExtendType(MODE_TYPE mode)
        {
            int type = (int)mode;
            CommonTools.SetCurUserRegistInt(SETTING_DIR, "mode", type);
            CommonTools.PostModeIPCMessage(type);
        }

        public static void SetAudioPlayDevice(AUDIO_PLAY_DEVICE device)
        {
            CommonTools.PostAudioIPCMessage((int)device);
        }
        public static void GetAudioPlayDevice()
        {
            // Posts 2, which no AUDIO_PLAY_DEVICE member uses. The method itself returns nothing.
            CommonTools.PostAudioIPCMessage(2);
        }
        #endregion

        //文件路径转图片绝对路径
        public static string FilepathToImageFullPath(string filepath)
        {
            // Takes the text between the first two single quotes when the input contains "file='".
            // E.g. "file='icons/a.png'" gives BaseDirectory + "skin/MBAMessageCenter/icons/a.png".
            // Without that marker, or without a closing quote, the whole input is used as the
            // relative path. The first quote searched for is the first in the whole string.
            string path = filepath;

            if (filepath.IndexOf("file='") != -1)
            {
                int endpos = filepath.Substring(filepath.IndexOf("'") + 1).IndexOf("'");
                if (endpos != -1)
                {
                    path = filepath.Substring(filepath.IndexOf("'") + 1, endpos);
                }
            }

            return AppDomain.CurrentDomain.BaseDirectory + "skin/" + "MBAMessageCenter/" + path;
        }

        /// <summary>
        /// The skin image that a tip's icon field names, or null when it names none that exists.
        /// </summary>
        public static BitmapImage GetImageByFilepath(string filepath)
        {
            // Empty input returns null before any path is built or the disk is checked.
            if (string.IsNullOrEmpty(filepath))
            {
                return null;
            }
            string path = FilepathToImageFullPath(filepath);
            return File.Exists(path) ? new BitmapImage(new Uri(path)) : null;
        }

        /// <summary>
        /// The data report is sent only after Process.Start returns. If the start throws, the
        /// exception propagates and nothing is reported.
        /// </summary>
        public static void OpenCalc()
        {
            Process.Start("calc");
            CommonTools.DataReport(ConstDefine.DATA_REPORT_OPEN_CALC, "");
        }

        public static void OpenNotepad()
        {
            Process.Start("notepad");
            CommonTools.DataReport(ConstDefine.DATA_REPORT_OPEN_NOTEPAD, "");
        }

        /// <summary>
        /// The report carries the numeric type as text, e.g. "2" for a full-screen snip.
        /// </summary>
        public static void Snipper(SNIPPER_TYPE snipper_type)
        {
            OpenSnipper(snipper_type);
            CommonTools.DataReport(ConstDefine.DATA_REPORT_SNIPPER, ((int)snipper_type).ToString());
        }

        // 获取显示文字相关信息
        public static FormattedText GetNormalStringSize(String content, System.Windows.Controls.TextBlock textblock, double limit_width)
        {
            // Builds a FormattedText with the TextBlock's font and the width limit, so the caller
            // can read the wrapped size. The black brush does not affect measurement, and the
            // TextBlock itself is not changed.
            Typeface typeface = new Typeface(
                            textblock.FontFamily,
                            textblock.FontStyle,
                            textblock.FontWeight,
                            textblock.FontStretch);

            FormattedText formatted_text = new FormattedText(
                                content,
                                System.Threading.Thread.CurrentThread.CurrentCulture,
                                FlowDirection.LeftToRight,
                                typeface,
                                textblock.FontSize,
                                Brushes.Black);

            formatted_text.MaxTextWidth = limit_width;

            return formatted_text;
        }

        /// <summary>
        ///  管理员权限执行
        /// </summary>
        /// <param name="exeName"></param>
        /// <param name="para"></param>
        public static void RunAsAdmin(string exeName, string para)
        {
            // With UseShellExecute on, the "runas" verb asks Windows for elevation. Any failure,
            // including the user declining the prompt, is swallowed, so the caller gets no signal.
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            processStartInfo.UseShellExecute = true;
            processStartInfo.WorkingDirectory = Environment.CurrentDirectory;
            processStartInfo.FileName = exeName;
            processStartInfo.Arguments = para;
            processStartInfo.Verb = "runas";
            try
            {
                Process.Start(processStartInfo);
            }
            catch { }
        }

        // 构造HTML
        public static void SetHTMLLanguage(
                        System.Windows.Controls.TextBlock textblock, 
                        String content,
                        RoutedEventHandler click_event,
                        double limit_width,
                        out FormattedText formatted_text)
        {
            // Each segment's style is applied to the same character range in two places: the
            // measuring FormattedText and a display Inline. That keeps the returned size
            // consistent with what the TextBlock shows.
            try
            {
                Typeface typeface = new Typeface(
                            textblock.FontFamily,
                            textblock.FontStyle,
                            textblock.FontWeight,
                            textblock.FontStretch);

                List<HTML_FONT_STYLE> html = HTMLLanguageConvert.GetHTMLFromString(content);

                StringBuilder builder = new StringBuilder();

                // The FormattedText holds only the segments' plain text joined together, with no
                // markup.
                for (int i = 0; i < html.Count; i++)
                {
                    builder.Append(html[i].content);
                }

                formatted_text = new FormattedText(
                                builder.ToString(),
                                System.Threading.Thread.CurrentThread.CurrentCulture,
                                FlowDirection.LeftToRight,
                                typeface,
                                textblock.FontSize,
                                Brushes.Black);

                formatted_text.MaxTextWidth = limit_width;

                // Start offset of the current segment in the joined text. E.g. segments "Hi " and
                // "there" cover ranges 0–3 and 3–8.
                int position = 0;

                // Clearing first makes a repeated call replace the earlier content instead of
                // appending to it.
                textblock.Inlines.Clear();

                for (int i = 0; i < html.Count; i++)
                {
                    formatted_text.SetFontSize(html[i].font, position, html[i].content.Length);
                    // Unpacks 0xRRGGBB, e.g. 0x3366FF gives R 0x33, G 0x66, B 0xFF, always fully
                    // opaque.
                    SolidColorBrush brush = new SolidColorBrush(Color.FromRgb((byte)((html[i].color & 0xff0000) >> 16), (byte)((html[i].color & 0xff00) >> 8), (byte)(html[i].color & 0xff)));
                    formatted_text.SetForegroundBrush(brush, position, html[i].content.Length);

                    if (html[i].bold == true)
                    {
                        formatted_text.SetFontWeight(FontWeights.Bold, position, html[i].content.Length);
                    }
                    if (html[i].italic == true)
                    {
                        formatted_text.SetFontStyle(FontStyles.Italic, position, html[i].content.Length);
                    }
                    if (html[i].underline == true)
                    {
                        formatted_text.SetTextDecorations(TextDecorations.Underline, position, html[i].content.Length);
                    }

                    // Advanced only after this segment's ranges are set, so the next segment
                    // starts right after it.
                    position += html[i].content.Length;

                    Inline inline_text = null;

                    if (html[i].hypelink == true)
                    {
                        inline_text = new Hyperlink();
                        // Removes the hyperlink's default underline. A link is underlined only
                        // when its segment's underline flag is set below.
                        inline_text.TextDecorations = null;

                        ((Hyperlink)inline_text).Tag = html[i].hypelink_index;
                        // Links are still created without a handler; they are simply not clickable
                        // in code.
                        if (null != click_event)
                        {
                            ((Hyperlink)inline_text).Click += click_event;
                        }
                    }
                    else
                    {
                        inline_text = new Run();
                    }
                    // Mirrors the ranged FormattedText styles on the Inline, so display and
                    // measurement agree.
                    inline_text.Foreground = brush;
                    inline_text.FontSize = html[i].font;
                    if (html[i].bold == true)
                    {
                        inline_text.FontWeight = FontWeights.Bold;
                    }
                    if (html[i].italic == true)
                    {
                        inline_text.FontStyle = FontStyles.Italic;
                    }
                    if (html[i].underline == true)
                    {
                        inline_text.TextDecorations = TextDecorations.Underline;
                    }
                    if (html[i].hypelink == true)
                    {
                        ((Hyperlink)inline_text).Inlines.Add(html[i].content);
                    }
                    else
                    {
                        ((Run)inline_text).Text = html[i].content;
                    }
                    textblock.Inlines.Add(inline_text);
                }
            }
            catch (Exception ex)
            {
                // Any exception from parsing or styling lands here. The raw content, markup
                // included, is measured and shown with the TextBlock's own font.
                Typeface typeface = new Typeface(
                            textblock.FontFamily,
                            textblock.FontStyle,
                            textblock.FontWeight,
                            textblock.FontStretch);

                formatted_text = new FormattedText(
                                content.ToString(),
                                System.Threading.Thread.CurrentThread.CurrentCulture,
                                FlowDirection.LeftToRight,
                                typeface,
                                textblock.FontSize,
                                Brushes.Black);

                formatted_text.MaxTextWidth = limit_width;

                // parse failed
                textblock.Inlines.Clear();
                textblock.Text = content;

                LogTools.LOGGER_WARN("SetHTMLLanguage error, content is " + content);
                LogTools.LOGGER_WARN("SetHTMLLanguage error ex is " + ex.ToString());
            }
        }
    }
}
