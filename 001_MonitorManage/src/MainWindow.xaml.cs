/*
 * Drives a WPF window that adjusts display color through native calls in SetColorDll.dll and saves
 * applied settings to INI files through App.Write. InitUI reads the graphics type from
 * Util.Tools.DisplayQuery and a device string from GetDeviceType. For DISPLAY_NVIDIA it shows a
 * linear color-temperature slider; for other types it shows a color circle and, for some device
 * families, a blue-protect slider. Mouse handlers turn pointer positions into slider values or
 * circle coordinates. ColorTempAdjust, SetTemperFromAngle, SetTemperFromPoint and ProtectNumAdjust
 * send them to the driver and persist them only when the native result is 0. The static
 * intelResult and setGammNum decide when a new gamma write may be issued.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using MonitorManage.Control;
using Util.Window;
using MonitorManage.Model;

using System.Linq;
using System.Runtime.InteropServices;
namespace MonitorManage
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Cdecl import that fills the caller's StringBuilder with an ANSI string. InitUI passes
        /// the deviceType field, whose capacity is set by deviceLength. Every later device lookup
        /// compares against the text this call leaves in that buffer.
        /// </summary>
        [DllImport("SetColorDll.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern void GetDeviceType([Out][MarshalAs(UnmanagedType.LPStr)]System.Text.StringBuilder deviceType);
        /// <summary>
        /// Device families recognized from the GetDeviceType string. RhineDeviceType maps each list
        /// below to one value and maps anything unmatched to DISPLAY_RHINE_NONE. No code in this
        /// file passes the numbers to native code, so only the member names matter to the
        /// comparisons.
        /// </summary>
        public enum RHINE_DISPLAY
        {
            DISPLAY_RHINE_NONE = 0, //  为其他三家显卡的厂商
            DISPLAY_RHINE_INTEL = 1, // -- Intel
            DISPLAY_RHINE_AMD = 2,   // -- AMD
            DISPLAY_RHINE_MID = 3,   // -- MID
            DISPLAY_RHINE_D_SERIES = 4,  //能够桌面使用  -- DSeries
            DISPLAY_RHINE_HALLEY = 5,    //露娜  -- Halley
            DISPLAY_RHINE_HIGGS = 6,    //希格斯  -- Higgs
            DISPLAY_RHINE_GALILEO = 7,  //伽利略  -- Galileo
            DISPLAY_RHINE_HIGGSF = 8,   //希格斯F -- HiggsF
            DISPLAY_RHINE_GALILEON = 9, //伽利略N  -- GalileoN
        }
        /// <summary>
        /// Set once in InitUI, after GetDeviceType has filled the buffer. It is read by the layout
        /// conditions in InitUI and Window_Loaded, and by DifferentDeviceTemperature to pick the
        /// base blue-protect factor.
        /// </summary>
        private RHINE_DISPLAY rhineDeviceType; // 当前设备显卡类型
        /// <summary>
        /// Absolute path written only by SwitchEbookMode when the e-book switch changes; every
        /// other setting goes to App.INIFilePath.
        /// </summary>
        private static readonly string EBookIniFilePath = @"C:\ProgramData\Comms\IxbeVan\EBookColor.ini"; // ebook配置文件的路径

        /// <summary>
        /// Filled in InitUI. DISPLAY_NVIDIA selects the linear slider and the
        /// SetColorAdjust/SetTemperature calls. Every other value selects the circle and the gamma
        /// path in SetGammaInRgb.
        /// </summary>
        private Util.Tools.DISPLAY_TYPE display_type = Util.Tools.DISPLAY_TYPE.DISPLAY_NONE;
        /// <summary>
        /// Circle radius in pixels. Circle coordinates are relative to the top-left of
        /// CircleForIntel, so the center is (80, 80) and the rim spans 0 to 160 on each axis.
        /// </summary>
        private static readonly int circle_radius = 80;
        /// <summary>
        /// Static, so it is shared by every MainWindow instance. RectColorThumb_MouseDown sets it,
        /// and GridMain_MouseUp or GridMain_MouseLeave clears it. While it is true,
        /// GridMain_MouseMove drags the temperature thumb and Title_Bar_MouseMove does not move the
        /// window.
        /// </summary>
        private static bool IsColorThumbMouseDown = false; // 防止划过温度条
        /// <summary>
        /// Set when a press lands in CircleForIntel. GridMain_MouseMove keeps calling
        /// SetTemperFromPoint while it stays true and the left button is held.
        /// </summary>
        private bool IsCircleThumbMouseDown = false; // 防止触发相应方法
        /// <summary>
        /// Static drag flag for the blue-protect thumb. RectProtectThumb_MouseDown sets it, and it
        /// is cleared together with the other two flags on mouse up or leave.
        /// </summary>
        private static bool IsProtectThumbMouseDown = false; // 防止划过防蓝光

        /// <summary>
        /// Blue-protect factor that SetGammaInRgb's worker thread hands to every native gamma call.
        /// It is rebuilt as DifferentDeviceTemperature followed by ChangePositionToProtectNum. It
        /// is saved as the value times 1000, truncated to int, so 0.53 is written as about 530.
        /// </summary>
        private static double protectValue = 0.82;
        /// <summary>
        /// Capacity of the deviceType buffer that GetDeviceType writes into.
        /// </summary>
        private static int deviceLength = 1024;
        /// <summary>
        /// Holds the device string after InitUI calls GetDeviceType. RhineDeviceType and
        /// JudgeSupportEbook test its ToString result for exact, case-sensitive equality with list
        /// entries, and SetGammaInRgb passes it to SetTemperatureForIntel.
        /// </summary>
        StringBuilder deviceType = new StringBuilder(deviceLength);
        #region 机型列表
        /// <summary>
        /// Strings mapped to DISPLAY_RHINE_INTEL, whose base factor is 0.72. RhineDeviceType checks
        /// the lists in declaration order, so a string placed in two lists resolves to the earlier
        /// one.
        /// </summary>
        private List<string> intelDevice = new List<string>
        {
            "BohrB",
            "NobelB",
            "BohrD",
            "NobelD",
            "BohrDB",
            "NobelDB"
        };
        /// <summary>
        /// Strings mapped to DISPLAY_RHINE_AMD, base factor 0.53, which is the lowest in
        /// DifferentDeviceTemperature.
        /// </summary>
        private List<string> amdDevice = new List<string>()
        {
            "NobelK",
            "BohrK",
            "NobelL",
            "BohrL"
        };
        /// <summary>
        /// Strings mapped to DISPLAY_RHINE_MID, base factor 0.63.
        /// </summary>
        private List<string> midDevice = new List<string>()
        {
            "HengL",
            "KelvinL"
        };
        /// <summary>
        /// Strings mapped to DISPLAY_RHINE_D_SERIES, base factor 0.77.
        /// </summary>
        private List<string> dSeriesDevice = new List<string>()
        {
            "WrightD",
            "KelvinD",
            "MachD"
        };
        /// <summary>
        /// Maps to DISPLAY_RHINE_HALLEY with base factor 0.67. This family is not in the set that
        /// shows gridForRhine, so its blue-protect slider stays hidden while the factor still
        /// reaches the gamma calls.
        /// </summary>
        private List<string> halleyDevice = new List<string>()
        {
            "HalleyM"
        };
        /// <summary>
        /// Maps to DISPLAY_RHINE_HIGGS with base factor 0.73. Like HALLEY, it gets no visible
        /// blue-protect slider.
        /// </summary>
        private List<string> higgsDevice = new List<string>()
        {
            "HiggsE"
        };
        /// <summary>
        /// Maps to DISPLAY_RHINE_GALILEO, base factor 0.74.
        /// </summary>
        private List<string> galieoDevice = new List<string>()
        {
            "GalileoF"
        };
        /// <summary>
        /// Maps to DISPLAY_RHINE_HIGGSF, base factor 0.73.
        /// </summary>
        private List<string> higgsFDevice = new List<string>()
        {
            "HiggsF"
        };
        /// <summary>
        /// Maps to DISPLAY_RHINE_GALILEON, base factor 0.66.
        /// </summary>
        private List<string> galileoNDevice = new List<string>()
        {
            "GalileoN"
        };
        /// <summary>
        /// Only these strings make JudgeSupportEbook return true, which reveals the e-book controls
        /// in InitUI. They appear in none of the family lists, so such devices get
        /// DISPLAY_RHINE_NONE and the 0.82 factor.
        /// </summary>
        private List<string> EBookDevice = new List<string>()
        {
            "FermiF",
            "BornF"
        };

        #endregion

        #region 最大化最小化图片路径
        // 最大化最小化图片路径
        private static readonly string uriMinHover = @"Images\ic_popup_small_hover.png";
        /// <summary>
        /// Relative image URIs swapped into imgMin and imgClose by the mouse handlers. The hover
        /// image is shown on enter and after release, the press image on button down, and the
        /// normal image on leave.
        /// </summary>
        private static readonly string uriMinPress = @"Images\ic_popup_small_press.png";
        private static readonly string uriMinNormal = @"Images\ic_popup_small.png";

        private static readonly string uriCloseHover = @"Images\ic_popup_close_hover.png";
        private static readonly string uriClosePress = @"Images\ic_popup_close_press.png";
        private static readonly string uriCloseNormal = @"Images\ic_popup_close.png";
        #endregion
        #region dll中的方法
        // DLL中的方法
        [DllImport("SetColorDll.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetColorAdjust(uint uColorTemp, uint colorBlue);

        /// <summary>
        /// ColorTempAdjust calls this with temperatures from ChangePositionToColorTemp (0 to 255)
        /// and the eye-protect value 0 or 255. As with SetColorAdjust, callers treat 0 as success
        /// and -101 as a reason to shut down.
        /// </summary>
        [DllImport("SetColorDll.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetTemperature(uint uColorTemp, uint colorBlue);

        /// <summary>
        /// Called from SetGammaInRgb's worker thread when display_type is DISPLAY_INTEL. It is the
        /// only gamma import that also receives the device string. r, g and b are the gains from
        /// CoordinateChange.GetRGBGain.
        /// </summary>
        [DllImport("SetColorDll.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetTemperatureForIntel(float r, float g, float b, uint colorBlue, double protectValue, String deviceType);

        /// <summary>
        /// Called in InitUI only for DISPLAY_AMD, and paired with UninitAdlGamut in
        /// Close_MouseLeftButtonUp under the same test.
        /// </summary>
        [DllImport("SetColorDll.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern void InitAdlGamut();

        [DllImport("SetColorDll.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern void UninitAdlGamut();

        /// <summary>
        /// Gamma call for DISPLAY_AMD from SetGammaInRgb. It takes the same gains, eye-protect
        /// value and factor as the DISPLAY_INTEL call, without the device string.
        /// </summary>
        [DllImport("SetColorDll.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetTemperatureForAMD(float r, float g, float b, uint colorBlue, double protectValue);


        /// <summary>
        /// Fallback gamma call in SetGammaInRgb for every display_type other than DISPLAY_INTEL and
        /// DISPLAY_AMD.
        /// </summary>
        [DllImport("SetColorDll.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetTemperatureForNvidia(float r, float g, float b, uint eyeProtectValue, double currentBlueProtect);


        /// <summary>
        /// The constructor makes this the first native call, ahead of InitializeComponent.
        /// </summary>
        [DllImport("SetColorDll.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern void StopLogger();

        [DllImport("SetColorDll.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool HaveHWMonitor();

        [DllImport("SetColorDll.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetTemperatureForDesktopComputer(float r, float g, float b, uint colorBlue, double protectValue);

        /// <summary>
        /// Receives the dimming entry plus a target and an origin value from the e-book INI
        /// section. setEBookMode calls it only when all three strings are non-empty, and
        /// SwitchEbookMode decides which value goes in which position.
        /// </summary>
        [DllImport("SetColorDll.dll", SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern void OpenOffEBook(string dimming, string EbookValue, string EbookOriginValue);
        #endregion
        /// <summary>
        /// Result of the last native gamma call, shared with the worker thread in SetGammaInRgb.
        /// Its start value of -101 means no write has succeeded yet. The gate in
        /// SetTemperFromAngle, SetTemperFromPoint and ProtectSetInRgb lets a write through only
        /// when this is 0 or setGammNum is still 0.
        /// </summary>
        private static int intelResult = -101; // setgammaforintel 0为成功
        /// <summary>
        /// Count of finished native gamma calls, incremented on the worker thread. While it is 0
        /// the gate opens whatever intelResult holds. After the first call, only a 0 result keeps
        /// the gate open.
        /// </summary>
        private static int setGammNum = 0; // 防止内部初始化gamma硬件表的方法第一次会错误
        private static bool haveHWMonitor = false;
        public MainWindow()
        {
            StopLogger();
            InitializeComponent();
            LanguageChange.SetLayoutFromLanguage(this);
            // InitUI reads and sets the named XAML controls, so it has to follow
            // InitializeComponent.
            InitUI();

            DataReportHelper.DataReportOnStart();
        }

        /// <summary>
        /// 初始化UI的组件
        /// </summary>
        private void InitUI()
        {
            // display_type and the local copy receive the same value, and the branches below test
            // either one interchangeably.
            Util.Tools.DISPLAY_TYPE tmpDisplayType = display_type = Util.Tools.DisplayQuery.GetDisplayType();

            // Must run before RhineDeviceType, which reads the buffer this call fills.
            GetDeviceType(deviceType); // 读取DLL获取设备类型
            rhineDeviceType = RhineDeviceType(); // 得到是哪家设备

            // The ADL gamut is initialized only for DISPLAY_AMD, matching the UninitAdlGamut call
            // in the close handler.
            if (tmpDisplayType == Util.Tools.DISPLAY_TYPE.DISPLAY_AMD)
            {
                InitAdlGamut(); // 解决AMD GPU 情况下，用户退出程序之后，显示效果可能会失效的问题
            }

            // Stays 0 unless the DISPLAY_NVIDIA branch stores the SetColorAdjust result. The other
            // branch only assigns 0 or discards the SetTemperFromAngle return, so the -101 check
            // below reacts to the first branch.
            int setResult = 0;
            // DISPLAY_NVIDIA shows the linear slider (gridForAMD) and the reset link. Every other
            // type shows the circle (gridForIntel) and hides the reset link.
            if (display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_NVIDIA)
            {
                gridForAMD.Visibility = System.Windows.Visibility.Visible;
                textBlockColorTempReset.Visibility = System.Windows.Visibility.Visible;
                gridForIntel.Visibility = System.Windows.Visibility.Collapsed;
                gridForRhine.Visibility = System.Windows.Visibility.Collapsed;

                // NVidia的初始化方式
                if (App.CurrentTemperature >= 0)
                {
                    // All three cases place the thumb at slider value plus 6, so 0 gives 6 and 366
                    // gives 372. A stored value outside 0..366 leaves the thumb where XAML put it,
                    // but SetColorAdjust below still applies the stored temperature.
                    if (App.CurrentTemperatureSlider > 0 && App.CurrentTemperatureSlider < 366)
                    {
                        rectColorThumb.Margin = new Thickness(App.CurrentTemperatureSlider + 6, 0, 0, 0);
                    }
                    else if (App.CurrentTemperatureSlider == 0)
                    {
                        rectColorThumb.Margin = new Thickness(6, 0, 0, 0);
                    }
                    else if (App.CurrentTemperatureSlider == 366)
                    {
                        rectColorThumb.Margin = new Thickness(372, 0, 0, 0);
                    }
                }
                // Reapplies the saved temperature and eye-protect value at start-up; its result
                // feeds the shutdown check after the branches.
                setResult = SetColorAdjust((uint)App.CurrentTemperature, (uint)App.EyeProtectValue);
            }
            else
            {
                // Intel和AMD的初始化方式
                gridForAMD.Visibility = System.Windows.Visibility.Collapsed;
                textBlockColorTempReset.Visibility = System.Windows.Visibility.Collapsed;
                gridForIntel.Visibility = System.Windows.Visibility.Visible;
                gridForRhine.Visibility = System.Windows.Visibility.Collapsed;

                // The same seven RHINE_DISPLAY values appear in three conditions in Window_Loaded.
                // A family that should show the blue-protect slider must be added to all four
                // conditions, or the layout height and the visible controls will disagree.
                if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_AMD || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_INTEL || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_MID ||
                    rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_D_SERIES || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_GALILEO || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_HIGGSF || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_GALILEON)
                {
                    gridForRhine.Visibility = System.Windows.Visibility.Visible;

                    // A nonzero App.currentBlueProtect means a saved setting exists, so the factor
                    // is rebuilt from the saved slider and the bars and thumb are laid out to
                    // match. Otherwise the slider is reset to 185 and the device base is used
                    // directly.
                    if (App.currentBlueProtect != 0)
                    {
                        protectValue = DifferentDeviceTemperature();
                        // With the DISPLAY_RHINE_INTEL base of 0.72 and a saved slider of 366,
                        // this gives 0.72 − 0.072 = 0.648.
                        protectValue = ChangePositionToProtectNum(App.currentBlueProtectSlider, protectValue);
                        
                        // 防蓝光方式的初始化
                        if (App.currentBlueProtectSlider == 0)
                        {
                            protectLeftBar.Width = 0;
                            protectRightBar.Width = 384;
                            rectProtectThumb.Margin = new Thickness(6, 0, 0, 0);
                        }
                        else if (App.currentBlueProtectSlider == 366)
                        {
                            protectLeftBar.Width = 384;
                            protectRightBar.Width = 0;
                            rectProtectThumb.Margin = new Thickness(372, 0, 0, 0);
                        }
                        else
                        {
                            protectLeftBar.Width = App.currentBlueProtectSlider;
                            protectRightBar.Width = 384 - App.currentBlueProtectSlider;
                            rectProtectThumb.Margin = new Thickness(App.currentBlueProtectSlider + 6, 0, 0, 0);
                        }
                    }
                    else
                    {
                        // 185 is the default position. No mapping call is needed because
                        // ChangePositionToProtectNum returns the base unchanged anywhere in
                        // 180..195.
                        App.currentBlueProtectSlider = 185;
                        protectValue = DifferentDeviceTemperature();
                    }
                }
                else
                {
                    // Families without the blue-protect slider still get their base factor, for
                    // example 0.67 for DISPLAY_RHINE_HALLEY or 0.82 for DISPLAY_RHINE_NONE, and
                    // the gamma calls pass it on.
                    App.currentBlueProtectSlider = 185;
                    protectValue = DifferentDeviceTemperature();
                }

                // 初始化准备椭圆
                if (display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_INTEL)
                {
                    Util.Tools.CoordinateChange.SetAlphaSetting(new Util.Tools.ALPHA_SETTING(App.AlphaR_Intel, App.AlphaG_Intel, App.AlphaB_Intel, App.AlphaC_Intel, App.AlphaM_Intel, App.AlphaY_Intel));
                }
                else if (display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_AMD)
                {
                    Util.Tools.CoordinateChange.SetAlphaSetting(new Util.Tools.ALPHA_SETTING(App.AlphaR_AMD, App.AlphaG_AMD, App.AlphaB_AMD, App.AlphaC_AMD, App.AlphaM_AMD, App.AlphaY_AMD));
                }


                // When saved circle data exists, a checked preset takes priority in the order
                // Default, Cold, Warm. Otherwise the saved angle and radius scale are reapplied,
                // and the SetTemperFromAngle return is not copied into setResult.
                if (App.IsCircleLoaded)
                {
                    
                    // 当readme*.log中IntelDefault = 1时，则将对话框调成Default方式，并不需要进行SetGamma
                    if (App.IsIntelDefault == 1)
                    {
                        optDefault.IsCheck = true;
                        setResult = 0;
                    }
                    else if (App.IsIntelCold == 1)
                    {
                        optCold.IsCheck = true;
                        setResult = 0;
                    }
                    else if (App.IsIntelWarm == 1)
                    {
                        optWarm.IsCheck = true;
                        setResult = 0;
                    }
                    else
                    {
                        SetTemperFromAngle(App.CircleAngle, App.CircleRadiusScale);
                    }
                }
            }

            // -101 from the start-up SetColorAdjust requests an application shutdown.
            if (setResult == -101)
            {
                Application.Current.Shutdown();
            }

            // Only visibility changes here. The switch position itself is set in Window_Loaded
            // from App.IsEnableEBook.
            if (JudgeSupportEbook())
            {
                // 支持EBook的机型只有FermiF和bornF
                textBlockEBook.Visibility = System.Windows.Visibility.Visible;
                switchEBook.Visibility = System.Windows.Visibility.Visible;
                gridEBookTip.Visibility = System.Windows.Visibility.Visible;
                textBlockEBookDescription.Visibility = System.Windows.Visibility.Visible;
                ebookSeparator.Visibility = System.Windows.Visibility.Visible;
            }

        }

        /// <summary>
        /// 隐藏图标
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            IconHelper.RemoveIcon(this);
        }

        /// <summary>
        /// Culture names that get the shorter heights in Window_Loaded. The match is exact, so a
        /// name such as "en-US" falls to default and gets the taller layout.
        /// </summary>
        private bool ShowLanguageLayoutShort(string language)
        {
            switch (language)
            {
                case "ar-SA":
                case "de-DE":
                case "en-GB":
                case "es-ES":
                case "es-MX":
                case "it-IT":
                case "ja-JP":
                case "ko-KR":
                case "zh-CN":
                case "nb-NO":
                case "ru-RU":
                case "sv-SE":
                case "th-TH":
                case "tr-TR":
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Applies the saved switch states and picks the window height before InitEvent attaches
        /// the Open and Close handlers. Setting IsChecked here therefore does not run
        /// SwitchEyeProtect or SwitchEbookMode through those handlers.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Values other than 0 and 1 leave the switch and grid as declared in XAML.
            if (App.IsEnableEyeProtect == 0)
            {
                switchEyeProtect.IsChecked = false;
                gridProtectAdjust.IsEnabled = false;
                rhineCold.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#7F7F7F"));
                rhineWarm.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#7F7F7F"));
                gridProtectAdjust.Opacity = 0.38;
            }
            if (App.IsEnableEyeProtect == 1)
            {
                switchEyeProtect.IsChecked = true;
                gridProtectAdjust.IsEnabled = true;
                gridProtectAdjust.Opacity = 1;
                rhineCold.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                rhineWarm.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                protectLeftBar.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#256FFF"));
                protectRightBar.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#CCCCCC"));
            }

            if (App.IsEnableEBook == 0)
            {
                switchEBook.IsChecked = false;
            }

            if (App.IsEnableEBook == 1)
            {
                switchEBook.IsChecked = true;
            }

            //防止在其他语言字体较大导致显示不全，对所占高度进行增加
            if (display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_NVIDIA)
            {
                this.Height = 348;
            }
            else if (display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_INTEL || display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_AMD)
            {
                if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_INTEL || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_AMD || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_MID ||
                    rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_D_SERIES || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_GALILEO || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_HIGGSF || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_GALILEON)
                {
                    this.Height = 610.78; // 比标准设计多出20px
                }
                else
                {
                    this.Height = 560;
                }
            }

            string usedLanguage = LanguageChange.GetCurrentLanguage();
            // Short layout gives 348, 635.78 or 585; any other language gives 368, 655.78 or 605.
            // A DISPLAY_INTEL machine with a rhine device under "zh-CN" ends at 635.78. Display
            // types other than the three tested keep the XAML height.
            if (ShowLanguageLayoutShort(usedLanguage))
            {
                //缩短样式
                if (display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_NVIDIA)
                {
                    this.Height = 348;
                }
                else if (display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_INTEL || display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_AMD)
                {
                    if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_INTEL || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_AMD || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_MID ||
                    rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_D_SERIES || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_GALILEO || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_HIGGSF || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_GALILEON)
                    {
                        this.Height = 635.78; // 比标准设计多出20px
                    }
                    else
                    {
                        this.Height = 585;
                    }
                }
            }
            else
            {
                if (display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_NVIDIA)
                {
                    this.Height = 368;
                }
                else if (display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_INTEL || display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_AMD)
                {
                    if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_INTEL || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_AMD || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_MID ||
                    rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_D_SERIES || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_GALILEO || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_HIGGSF || rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_GALILEON)
                    {
                        this.Height = 655.78; // 比标准设计多出20px
                    }
                    else
                    {
                        this.Height = 605;
                    }
                }
            }

            #region
            // IndexOf returning 0 means the language string begins with "el-GR". The extra 20 is
            // added on top of the height chosen above, so this block must stay after those
            // assignments.
            if (usedLanguage.IndexOf("el-GR") == 0)
            {
                this.Height += 20;
                optDefault.ToolTip= Application.Current.FindResource("Intel_Default").ToString();
            }

            //语言为俄语时的调整
            if (usedLanguage.IndexOf("ru-RU") == 0)
            {
                gridTempType.Width = 420;
                gridTempType.Margin = new Thickness(40, 0, 0, 5);
            }
            #endregion
            InitEvent();
        }
        /// <summary>
        /// 初始化所有事件
        /// </summary>
        private void InitEvent()
        {
            // The title bar drags the window, and each image gets hover, press and release
            // handlers. gridMain receives move, up and leave so that a drag keeps working after
            // the pointer leaves the thumb.
            textBlockTitle.MouseMove += new MouseEventHandler(Title_Bar_MouseMove);
            imgMin.MouseEnter += new MouseEventHandler(Min_MouseEnter);
            imgMin.MouseLeave += new MouseEventHandler(Min_MouseLeave);
            imgMin.MouseLeftButtonDown += new MouseButtonEventHandler(Min_MouseLeftButtonDown);
            imgMin.MouseLeftButtonUp += new MouseButtonEventHandler(Min_MouseLeftButtonUp);
            imgClose.MouseEnter += new MouseEventHandler(Close_MouseEnter);
            imgClose.MouseLeave += new MouseEventHandler(Close_MouseLeave);
            imgClose.MouseLeftButtonDown += new MouseButtonEventHandler(Close_MouseLeftButtonDown);
            imgClose.MouseLeftButtonUp += new MouseButtonEventHandler(Close_MouseLeftButtonUp);

            switchEyeProtect.Open += UserSwitch_Open;
            switchEyeProtect.Close += UserSwitch_Close;
            switchEBook.Open += EbookSwitch_Open;
            switchEBook.Close += EbookSwitch_Close;

            // Dragging takes two steps: MouseDown on a thumb sets its flag, and gridMain's
            // MouseMove then does the work. Clicks on gridColor and gridProtectAdjust jump
            // straight to the clicked position.
            rectColorThumb.MouseDown += new MouseButtonEventHandler(RectColorThumb_MouseDown);
            gridMain.MouseMove += new MouseEventHandler(GridMain_MouseMove);
            gridMain.MouseLeave += new MouseEventHandler(GridMain_MouseLeave);
            gridMain.MouseUp += new MouseButtonEventHandler(GridMain_MouseUp);
            textBlockColorTempReset.MouseLeftButtonUp += new MouseButtonEventHandler(TextBlockColorTempReset_MouseLeftButtonUp);
            gridColor.MouseLeftButtonDown += new MouseButtonEventHandler(GridColor_MouseLeftButtonDown);
            gridProtectAdjust.MouseLeftButtonDown += new MouseButtonEventHandler(GridProtect_MouseLeftButtonDown);
            rectProtectThumb.MouseDown += new MouseButtonEventHandler(RectProtectThumb_MouseDown);
            textBlockDiaplaySet.MouseLeftButtonUp += new MouseButtonEventHandler(TextBlockDisplaySet_MouseLeftButtonUp);
        }
        /// <summary>
        /// 根据智能滤蓝光开关的状态，得到所需EyeProtectValue的值
        /// </summary>
        private uint ChangeSwitchToEyeProtectValue()
        {
            // Returns 255 when the switch is on and 0 when it is off. This is the eye-protect
            // argument that every native color call receives.
            if (switchEyeProtect.IsChecked)
            {
                return 255;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 当智能滤蓝光的开关发生改变的时候
        /// </summary>
        private void SwitchEyeProtect()
        {
            // The switch state is copied to App before any native call, so the in-memory flag
            // changes even when the call below fails.
            App.IsEnableEyeProtect = switchEyeProtect.IsChecked ? 1 : 0;
            
            // Both branches compute the same factor. The zero case first resets the slider to 185,
            // so a setting that was never saved starts in the flat band.
            if (gridForRhine.Visibility == System.Windows.Visibility.Visible)
            {
                if (App.currentBlueProtect == 0)
                {
                    App.currentBlueProtectSlider = 185; // 表示第一次启动的时候，默认为185
                    protectValue = DifferentDeviceTemperature();
                    protectValue = ChangePositionToProtectNum(App.currentBlueProtectSlider, protectValue);
                }
                else
                {
                    // 等于非零值的情况
                    protectValue = DifferentDeviceTemperature();
                    protectValue = ChangePositionToProtectNum(App.currentBlueProtectSlider, protectValue);
                }
  
                // Enabling the switch restores the active label and bar brushes and opacity 1.
                // Disabling it switches the label brushes, drops opacity to 0.38 and disables the
                // grid, but leaves the bar fills as they were.
                if (App.IsEnableEyeProtect == 1)
                {
                    gridProtectAdjust.IsEnabled = true;
                    rhineCold.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                    rhineWarm.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                    protectLeftBar.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#256FFF"));
                    protectRightBar.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#CCCCCC"));
                    gridProtectAdjust.Opacity = 1;
                }
                else
                {
                    gridProtectAdjust.IsEnabled = false;
                    rhineCold.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#7F7F7F"));
                    rhineWarm.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#7F7F7F"));
                    gridProtectAdjust.Opacity = 0.38;
                }
            }

            int setResult = 0;
            // DISPLAY_NVIDIA sends the new value straight to SetColorAdjust. The other path
            // re-applies the saved circle position so that the new eye-protect value reaches the
            // gamma call.
            if (display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_NVIDIA)
            {
                setResult = SetColorAdjust((uint)App.CurrentTemperature, ChangeSwitchToEyeProtectValue());
            }
            else
            {
                // Must be set before SetTemperFromAngle, because SetGammaInRgb's worker thread
                // reads App.EyeProtectValue when it calls the native function.
                App.EyeProtectValue = (int)ChangeSwitchToEyeProtectValue();
                setResult = SetTemperFromAngle(App.CircleAngle, App.CircleRadiusScale);
            }

            // Settings are written only after the native call returns 0, so a failed change leaves
            // the INI entries at the last applied state.
            if (setResult == 0)
            {
                App.EyeProtectValue = (int)ChangeSwitchToEyeProtectValue(); ;

                App.Write("EYEPROTECT", "IsEnableEyeProtect", App.IsEnableEyeProtect.ToString(), App.INIFilePath);
                App.Write("EYEPROTECT", "EyeProtectValue", App.EyeProtectValue.ToString(), App.INIFilePath);

                if (gridForRhine.Visibility == System.Windows.Visibility.Visible)
                {
                    App.Write("BLUEPROTECT", "CurrentBlueProtect", ((int)(protectValue * 1000)).ToString(), App.INIFilePath);
                    App.Write("BLUEPROTECT", "CurrentBlueProtectSlider", App.currentBlueProtectSlider.ToString(), App.INIFilePath);
                }

                // When the slider and the eye-protect switch both match their defaults, the
                // default values are forced again and IsDefault becomes 1. Moving away from the
                // defaults clears IsDefault once; no write happens when it is already 0.
                if (App.CurrentTemperatureSlider == App.CurrentTemperatureSliderDefault && App.IsEnableEyeProtect == App.IsEnableEyeProtectDefault)
                {
                    SetColorAdjust((uint)App.CurrentTemperatureDefault, (uint)App.EyeProtectDefaultValue); // 当当前温度等于默认温度时，强制恢复默认值
                    App.IsDefault = 1;
                    App.Write("DEFAULT", "IsDefault", App.IsDefault.ToString(), App.INIFilePath);
                }
                else if (App.IsDefault == 1)
                {
                    App.IsDefault = 0;
                    App.Write("DEFAULT", "IsDefault", App.IsDefault.ToString(), App.INIFilePath);
                }
            }
            if (setResult == -101)
            {
                // Shutdown goes through the application Dispatcher with Invoke, which runs it
                // directly when called on the UI thread.
                App.Current.Dispatcher.Invoke(new Action(() =>
                {
                    Application.Current.Shutdown();
                }));
            }
        }
        /// <summary>
        /// 按配置进度文件，设置电子书的模式
        /// <summary>
        private void setEBookMode(string EbookValueTarget, string EbookOriginValue)
        {
            // An empty dimming, target or origin string skips the native call without any error,
            // so missing INI keys change nothing on screen.
            string dimming = App.ReadEBookIni("EBOOKMODETIME", "dimming", "");
            if (dimming.Length > 0 && EbookValueTarget.Length > 0 && EbookOriginValue.Length > 0)
            {
                OpenOffEBook(dimming, EbookValueTarget, EbookOriginValue);
            }
        }
        /// <summary>
        /// 读取电子书对应当前时间
        /// <summary>
        private string readCurrentTime()
        {
            // Hour runs from 0 to 23. Hours 0–5 give "0-6"; 6–12 give "6-12" because that test is
            // inclusive; 13–17 give "12-18"; and 18–23 give "18-24". The text is used as a key in
            // the EBOOKMODETIME section.
            int timeH = System.DateTime.Now.Hour;
            if (timeH >= 0 && timeH < 6)
            {
                return "0-6";
            }
            else if (timeH >= 6 && timeH <= 12)
            {
                return "6-12";
            }
            else if (timeH >= 12 && timeH < 18)
            {
                return "12-18";
            }
            else if (timeH >= 18 && timeH < 24)
            {
                return "18-24";
            }
            else
            {
                return "Original";
            }
        }
        /// <summary>
        /// 当智能电子书的开关发生改变的时候
        /// </summary>
        private void SwitchEbookMode()
        {
            // Both paths save the switch state to EBookIniFilePath before the native call, even
            // when setEBookMode then skips that call for empty values.
            App.IsEnableEBook = switchEBook.IsChecked ? 1 : 0;

            if (App.IsEnableEBook == 1)
            {
                // 打开电子书模式
                App.Write("EBOOKMODE", "IsEnableEBook", App.IsEnableEBook.ToString(), EBookIniFilePath); //应用到配置文件
                string targetTimeKey = readCurrentTime(); // targetTimeKey为获取到的当前时间段
                string EbookValueTarget = App.ReadEBookIni("EBOOKMODETIME", targetTimeKey, ""); // 当前的值         
                string EbookOriginValue = App.ReadEBookIni("EBOOKMODETIME", "Original", ""); // 原来的值
                setEBookMode(EbookValueTarget, EbookOriginValue);

            }
            if (App.IsEnableEBook == 0)
            {
                // 关闭电子书模式
                App.Write("EBOOKMODE", "IsEnableEBook", App.IsEnableEBook.ToString(), EBookIniFilePath);
                string targetTimeKey = readCurrentTime();
                string EbookOriginValue = App.ReadEBookIni("EBOOKMODETIME", "Original", "");
                string EbookValueTarget = App.ReadEBookIni("EBOOKMODETIME", targetTimeKey, "");
                // On enable, the time-slot value is the target and Original is the origin. On
                // disable the same two strings are passed in reverse, so Original becomes the
                // target.
                setEBookMode(EbookOriginValue, EbookValueTarget);

            }
        }


        /// <summary>
        /// 将表示色温的滑动条的值转为具体的色温
        /// </summary>
        /// <returns>具体的色温值</returns>
        private uint ChangePositionToColorTemp(int value)
        {
            // 93330 equals 255 × 366, so the result falls linearly from 255 at position 0 to 0 at
            // position 366, with integer division. For example, 175 gives (93330 − 44625) / 366 =
            // 133. Every caller keeps the position within 0..366.
            uint sum = (uint)(93330 - value * 255);
            uint tmpTemperture = sum/366;
            return tmpTemperture;
        }
        // 得到设备的显卡类型
        #region
        private RHINE_DISPLAY RhineDeviceType()
        {
            // Each test converts the buffer to a string again. The first list containing the exact
            // string wins, and an empty or unknown string gives DISPLAY_RHINE_NONE.
            if (intelDevice.Contains(deviceType.ToString()))
            {
                return RHINE_DISPLAY.DISPLAY_RHINE_INTEL;
            }
            else if (amdDevice.Contains(deviceType.ToString()))
            {
                return RHINE_DISPLAY.DISPLAY_RHINE_AMD;
            }
            else if (midDevice.Contains(deviceType.ToString()))
            {
                return RHINE_DISPLAY.DISPLAY_RHINE_MID;
            }
            else if (dSeriesDevice.Contains(deviceType.ToString()))
            {
                return RHINE_DISPLAY.DISPLAY_RHINE_D_SERIES;
            }
            else if (halleyDevice.Contains(deviceType.ToString()))
            {
                return RHINE_DISPLAY.DISPLAY_RHINE_HALLEY;
            }
            else if (higgsDevice.Contains(deviceType.ToString()))
            {
                return RHINE_DISPLAY.DISPLAY_RHINE_HIGGS;
            }
            else if (galieoDevice.Contains(deviceType.ToString()))
            {
                return RHINE_DISPLAY.DISPLAY_RHINE_GALILEO;
            }
            else if (higgsFDevice.Contains(deviceType.ToString()))
            {
                return RHINE_DISPLAY.DISPLAY_RHINE_HIGGSF;
            }
            else if (galileoNDevice.Contains(deviceType.ToString()))
            {
                return RHINE_DISPLAY.DISPLAY_RHINE_GALILEON;
            }
            else
            {
                return RHINE_DISPLAY.DISPLAY_RHINE_NONE;
            }
        }
        #endregion
        private bool JudgeSupportEbook()
        {
            // Exact, case-sensitive membership test against EBookDevice only.
            if (EBookDevice.Contains(deviceType.ToString()))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取不同机型的蓝光数值
        /// </summary>
        /// <returns>protectValue 蓝光数值</returns>
        private double DifferentDeviceTemperature()
        {
            // Base factor per family, ranging from 0.53 (DISPLAY_RHINE_AMD) to 0.82
            // (DISPLAY_RHINE_NONE); ChangePositionToProtectNum then shifts it by slider position.
            // The result depends only on rhineDeviceType, so it is meaningful only after InitUI
            // has set that field.
            double protectValueCurrentType = 0.82;
            if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_NONE)
            {
                return protectValueCurrentType;
            }
            else if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_INTEL)
            {
                protectValueCurrentType = 0.72; //除B机型之外
            }
            else if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_AMD)
            {
                protectValueCurrentType = 0.53;
            }
            else if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_MID)
            {
                protectValueCurrentType = 0.63;
            }
            else if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_D_SERIES)
            {
                protectValueCurrentType = 0.77;
            }
            else if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_HALLEY)
            {
                protectValueCurrentType = 0.67;
            }
            else if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_HIGGS)
            {
                protectValueCurrentType = 0.73;
            }
            else if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_GALILEO)
            {
                protectValueCurrentType = 0.74;
            }
            else if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_HIGGSF)
            {
                protectValueCurrentType = 0.73;
            }
            else if (rhineDeviceType == RHINE_DISPLAY.DISPLAY_RHINE_GALILEON)
            {
                protectValueCurrentType = 0.66;
            }
            return protectValueCurrentType;
        }

        /// <summary>
        /// 将表示防蓝光的滑动条的值转为具体的防蓝光数值
        /// 分段函数
        /// 在0-180为棕黄色底基础上，将棕黄色（起始值：sttPosition）向正常屏幕色（起始值：setPosition，protectNum）的转换
        /// 在180-195为设置的效果
        /// 在195-366为设置与正常屏幕（1.0）的转换
        /// </summary>
        /// <returns>具体的色温值 protectNum</returns>
        private double ChangePositionToProtectNum(int value, double protectNum)
        {
            // A piecewise function that meets the base p at both ends of a flat band. From 180 to
            // 195 it returns p. Above 195 it falls linearly to 0.9p at 366. Below 180 it falls
            // from p + 0.65(1 − p) at 0 down to p at 180. With p = 0.72: 0 gives 0.902, 179 gives
            // about 0.721, 185 gives 0.72, and 366 gives 0.648.
            if (value >= 180 && value <= 195)
            {
                return protectNum;
            }
            else if (value > 195)
            {
                // At 366 the removed amount is (171 × 0.1p) / 171 = 0.1p, so the highest position
                // keeps 90 % of the base.
                protectNum -= ((value - 195) * (protectNum * 0.1)) / (366 - 195);
            }
            else
            {
                // sttPosition is the value at position 0. Each step toward 180 removes 0.65(1 −
                // p)/180, so position 180 lands exactly on p.
                double sttPosition = (1 - protectNum) * 0.65 + protectNum;
                protectNum = sttPosition - value * ((1 - protectNum) * 0.65) / 180;
            }
            return protectNum;
        }

        /// <summary>
        /// 当色温的滑动条的值发生改变的时候
        /// </summary>
        private void ColorTempAdjust(int value)
        {
            // Sends the mapped temperature together with the current App.EyeProtectValue.
            // Position, temperature and INI entries change only on a 0 result, while the caller
            // has already moved the thumb.
            int setResult = SetTemperature(ChangePositionToColorTemp(value), (uint)App.EyeProtectValue);
            if (setResult == 0)
            {
                App.CurrentTemperature = (int)ChangePositionToColorTemp(value);
                App.CurrentTemperatureSlider = value;
                App.Write("TEMPERATURE", "CurrentTemperature", App.CurrentTemperature.ToString(), App.INIFilePath);
                App.Write("TEMPERATURE", "CurrentTemperatureSlider", App.CurrentTemperatureSlider.ToString(), App.INIFilePath);

                // Reaching the default position with the default eye-protect value forces the
                // defaults and sets IsDefault to 1. Otherwise an IsDefault of 1 is cleared and
                // saved.
                if (value == App.CurrentTemperatureSliderDefault && App.EyeProtectValue == App.EyeProtectDefaultValue)
                {
                    SetTemperature((uint)App.CurrentTemperatureDefault, (uint)App.EyeProtectDefaultValue); // 当其回到默认值的时候，后台在内部强制设置一下默认值，快捷键也可以改变滑动条的值，需要进行强制设置
                    App.IsDefault = 1;
                    App.Write("DEFAULT", "IsDefault", App.IsDefault.ToString(), App.INIFilePath);
                }
                else if (App.IsDefault == 1)
                {
                    App.IsDefault = 0;
                    App.Write("DEFAULT", "IsDefault", App.IsDefault.ToString(), App.INIFilePath);
                }
            }
            if (setResult == -101)
            {
                App.Current.Dispatcher.Invoke(new Action(() =>
                {
                    Application.Current.Shutdown();
                }));
            }
        }

        #region 窗体拖动以及最小化和关闭
        /// <summary>
        /// 当鼠标在Title_Bar上移动时，窗体能够跟随鼠标移动
        /// </summary>
        private void Title_Bar_MouseMove(object sender, MouseEventArgs e)
        {
            // Only the color-thumb flag blocks window dragging; the protect and circle flags are
            // not checked here.
            if (e.LeftButton == MouseButtonState.Pressed && IsColorThumbMouseDown == false)
            {
                this.DragMove();
            }
        }
        // 最小化的情况
        /// <summary>
        /// 当鼠标进入Min的区域时，通过改变图片
        /// </summary>
        private void Min_MouseEnter(object sender, MouseEventArgs e)
        {
            imgMin.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(uriMinHover, UriKind.Relative));
        }

        /// <summary>
        /// 当鼠标离开Min的区域时，通过改变图片
        /// </summary>
        private void Min_MouseLeave(object sender, MouseEventArgs e)
        {
            imgMin.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(uriMinNormal, UriKind.Relative));
        }

        /// <summary>
        /// 当在Min区域按下鼠标时，通过改变图片
        /// </summary>
        private void Min_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            imgMin.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(uriMinPress, UriKind.Relative));
        }

        /// <summary>
        /// 当在松开Min区域的鼠标时，执行最小化窗体操作
        /// </summary>
        private void Min_MouseLeftButtonUp(object sender, MouseEventArgs e)
        {
            imgMin.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(uriMinHover, UriKind.Relative));
            this.WindowState = WindowState.Minimized;
        }
        // 关闭的情况
        /// <summary>
        /// 当鼠标进入Close的区域时，通过改变图片
        /// </summary>
        private void Close_MouseEnter(object sender, MouseEventArgs e)
        {
            imgClose.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(uriCloseHover, UriKind.Relative));
        }

        /// <summary>
        /// 当鼠标离开Close的区域时，通过改变图片
        /// </summary>
        private void Close_MouseLeave(object sender, MouseEventArgs e)
        {
            imgClose.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(uriCloseNormal, UriKind.Relative));
        }

        /// <summary>
        /// 当在Close区域按下鼠标时，通过改变图片
        /// </summary>
        private void Close_MouseLeftButtonDown(object sender, MouseEventArgs e)
        {
            imgClose.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(uriClosePress, UriKind.Relative));
        }

        /// <summary>
        /// 当在松开Close区域的鼠标时，执行关闭窗体操作
        /// </summary>
        private void Close_MouseLeftButtonUp(object sender, MouseEventArgs e)
        {
            imgClose.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(uriCloseHover, UriKind.Relative));
            // Runs UninitAdlGamut only when the window is closed through this image, mirroring the
            // InitAdlGamut call in InitUI.
            if (display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_AMD)
            {
                UninitAdlGamut(); // 解决AMD GPU 情况下，用户退出程序之后，显示效果可能会失效的问题
            }
            this.Close();
        }
        #endregion

        #region 智能滤蓝光的事件
        /// <summary>
        /// 当打开智能滤蓝光的操作时
        /// </summary>
        private void UserSwitch_Open(object sender, RoutedEventArgs e)
        {
            // Open and Close run the same code because SwitchEyeProtect reads the new state from
            // the switch itself.
            SwitchEyeProtect();
            DataReportHelper.DataReportEyeProtect();
        }

        /// <summary>
        /// 当关闭智能滤蓝光的操作时
        /// </summary>
        private void UserSwitch_Close(object sender, RoutedEventArgs e)
        {
            SwitchEyeProtect();
            DataReportHelper.DataReportEyeProtect();
        }
        #endregion

        #region 参数滑动条相关的事件

        /// <summary>
        /// 当鼠标落在色温的滑动条上时，使得IsColorThumbMouseDown变量为true
        /// </summary>
        private void RectColorThumb_MouseDown(object sender, MouseEventArgs e)
        {
            IsColorThumbMouseDown = true;
        }

        /// <summary>
        /// 当在Grip区域移动鼠标时，色温滑动条与防蓝光滑动条随鼠标移动
        /// 防止划过滑动条之后，会由底层的GirdColor的元素触发ColorTempAdjust方法相应（主要影响Nvidia显卡）
        /// </summary>
        private void GridMain_MouseMove(object sender, MouseEventArgs e)
        {
            // Mouse X in gridColor between 18 and 384 maps to slider position X − 18 (0..366) and
            // thumb margin X − 12 (position + 6). For example, x = 200 gives position 182,
            // temperature (93330 − 46410) / 366 = 128 and margin 188. Outside that range the
            // position is pinned to 0 or 366. Each move event while dragging issues a native call.
            if (IsColorThumbMouseDown && e.LeftButton == MouseButtonState.Pressed) // 防止划过滑动条之后，会由底层的GirdColor的元素触发ColorTempAdjust方法相应
            {
                double mousePositionX = e.GetPosition(gridColor).X;
                if (mousePositionX >= 18 && mousePositionX <= 384)
                {
                    // Thickness(double left, double top, double right, double bottom)
                    rectColorThumb.Margin = new Thickness(mousePositionX - 12, 0, 0, 0); // 偏移 变成1*2 monitorMargin控制左边距18  
                    ColorTempAdjust((int)(mousePositionX-18));        
                }
                else if (mousePositionX < 18)
                {
                    rectColorThumb.Margin = new Thickness(6, 0, 0, 0);
                    ColorTempAdjust(0);          
                }
                else if (mousePositionX > 384)
                {
                    rectColorThumb.Margin = new Thickness(372, 0, 0, 0);
                    ColorTempAdjust(366);
                }
                DataReportHelper.DataReportAMDValue();
               
            }

            // 防蓝光滑动条随鼠标移动
            if (IsProtectThumbMouseDown && e.LeftButton == MouseButtonState.Pressed)
            {
                // Applies the same mapping on gridProtectAdjust: x = 200 gives slider 182, left
                // bar 188, right bar 184 and margin 188. Below 18 the right bar uses the raw x, so
                // x = 10 gives 374.
                double protectPositionX = e.GetPosition(gridProtectAdjust).X;
                if (protectPositionX >= 18 && protectPositionX <= 384)
                {
                    protectLeftBar.Width = protectPositionX - 12;
                    protectRightBar.Width = 384 - protectPositionX;
                    rectProtectThumb.Margin = new Thickness(protectPositionX - 12, 0, 0, 0);
                    ProtectNumAdjust((int)(protectPositionX - 18));
                }
                else if (protectPositionX < 18)
                {
                    protectLeftBar.Width = 0;
                    protectRightBar.Width = 384 - protectPositionX;
                    rectProtectThumb.Margin = new Thickness(6, 0, 0, 0);
                    ProtectNumAdjust(0);
                }
                else if (protectPositionX > 384)
                {
                    protectLeftBar.Width = 384;
                    protectRightBar.Width = 0;
                    rectProtectThumb.Margin = new Thickness(372, 0, 0, 0);
                    ProtectNumAdjust(366);
                }
            }

            // 由底层元素处理，防止划过滑动条之后，会由底层的GirdColor的元素触发SetTemperFromPoint方法
            if (IsCircleThumbMouseDown && e.LeftButton == MouseButtonState.Pressed)
            {
                // Positions are taken relative to CircleForIntel, so dragging uses the same math
                // as a click. Points outside the circle are projected onto the rim by
                // SetTemperFromPoint.
                Point mousePositionInCircle = e.GetPosition(this.CircleForIntel);
                SetTemperFromPoint(mousePositionInCircle);
            }
        }

        /// <summary>
        /// 当在Grip区域离开鼠标时，色温滑动条与防蓝光调整的滑动条均不随鼠标移动
        /// </summary>
        private void GridMain_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving gridMain ends every drag, so a flag cannot stay set after the pointer leaves
            // while the button is held.
            IsColorThumbMouseDown = false;
            IsCircleThumbMouseDown = false;
            IsProtectThumbMouseDown = false;
        }

        /// <summary>
        /// 当在Grip区域松开鼠标时，色温滑动条与防蓝光调整的滑动条均不随鼠标移动
        /// </summary>
        private void GridMain_MouseUp(object sender, MouseEventArgs e)
        {
            // Any release over gridMain ends all three drags, not only the one that was started.
            IsColorThumbMouseDown = false;
            IsCircleThumbMouseDown = false;
            IsProtectThumbMouseDown = false;
        }

        /// <summary>
        /// 恢复 ColorTemp 滑动条和 TempType 单选框。
        /// </summary>
        private void TextBlockColorTempReset_MouseLeftButtonUp(object sender, MouseEventArgs e)
        {
            // gridForAMD is visible only on DISPLAY_NVIDIA; there, position 175 with margin 181
            // (175 + 6) gives temperature 133. On the circle layout, the center (80, 80) gives
            // distance 0, so angle 0 and radius scale 0 are saved.
            if (gridForAMD.Visibility == System.Windows.Visibility.Visible)
            {
                rectColorThumb.Margin = new Thickness(181, 0, 0, 0);
                ColorTempAdjust(175);
            }
            else if (gridForIntel.Visibility == System.Windows.Visibility.Visible)
            {
                Point p = new Point(circle_radius, circle_radius);
                SetTemperFromPoint(p);
            }
            DataReportHelper.DataReportReset();
        }

        /// <summary>
        /// 当在色温滑动条的区域点击相应的位置，调整色温滑动条与色温
        /// </summary>
        private void GridColor_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Same mapping as the drag code, applied on a single press without needing a flag.
            double mousePositionX = e.GetPosition(gridColor).X;
            if (mousePositionX >= 18 && mousePositionX <= 384)
            {
                // The thumb margin is the slider position plus 6, as in the drag handler.
                rectColorThumb.Margin = new Thickness(mousePositionX - 12, 0, 0, 0);
                ColorTempAdjust((int)(mousePositionX-18));
                
            }
            else if (mousePositionX < 18)
            {
                rectColorThumb.Margin = new Thickness(6, 0, 0, 0);
                ColorTempAdjust(0);

            }
            else if (mousePositionX > 384) 
            {
                rectColorThumb.Margin = new Thickness(372, 0, 0, 0);
                ColorTempAdjust(366);
                
            }
            DataReportHelper.DataReportAMDValue();
        }

        /// <summary>
        /// 当在防蓝光滑动条的区域点击相应的位置，调整防蓝光滑动条与防蓝光的值
        /// </summary>
        private void GridProtect_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Same bar and thumb mapping as the protect drag, applied on a single press.
            double mousePositionX = e.GetPosition(gridProtectAdjust).X;
            if (mousePositionX >= 18 && mousePositionX <= 384)
            {
                protectLeftBar.Width = mousePositionX - 12;
                protectRightBar.Width = 384 - mousePositionX;
                // Thickness(double left, double top, double right, double bottom)
                rectProtectThumb.Margin = new Thickness(mousePositionX - 12, 0, 0, 0); // 偏移 变成1*2 monitorMargin控制左边距18
                ProtectNumAdjust((int)(mousePositionX - 18));
            }
            else if (mousePositionX < 18)
            {
                protectLeftBar.Width = 0;
                protectRightBar.Width = 384 - mousePositionX;

                rectProtectThumb.Margin = new Thickness(6, 0, 0, 0);
                ProtectNumAdjust(0);
            }
            else if (mousePositionX > 384)
            {
                protectLeftBar.Width = 384;
                protectRightBar.Width = 0;
                rectProtectThumb.Margin = new Thickness(372, 0, 0, 0);
                ProtectNumAdjust(366);
            }
        }


        /// <summary>
        /// 当鼠标落在防蓝光的滑动条上时，使得IsProtectThumbMouseDown变量为true
        /// </summary>
        private void RectProtectThumb_MouseDown(object sender, MouseEventArgs e)
        {
            IsProtectThumbMouseDown = true;
        }

        #endregion
        /// <summary>
        /// 当鼠标点击显示查看快捷键按钮时，打开设置系统
        /// </summary>
        private void TextBlockDisplaySet_MouseLeftButtonUp(object sender, MouseEventArgs e)
        {
            // Starts a separate process and returns without waiting for it.
            System.Diagnostics.Process.Start(@"C:\Windows\System32\RunDLL32.exe", @"C:\Windows\System32\shell32.dll,Control_RunDLL desk.cpl,,3"); // 打开设置系统
            DataReportHelper.DataReportSetting();
        }

        #region Intel下的事件
        /// <summary>
        /// 当默认化选项被选中时
        /// </summary>
        private void optDefault_ItemChooseChangeEvent(object sender, bool ischeck)
        {
            // The other options are reset before the position is applied, because SaveCustomAction
            // records each option's IsCheck; this way only Default is saved as checked.
            if (ischeck)
            {
                optWarm.Reset();
                optCold.Reset();
                Point defaultMidPoint = new Point(circle_radius, circle_radius);
                SetTemperFromPoint(defaultMidPoint);
                DataReportHelper.DataReportIntelDefault();
            }
        }

        /// <summary>
        /// 当Warm选项被选中时
        /// </summary>
        private void optWarm_ItemChooseChangeEvent(object sender, bool ischeck)
        {
            // Warm uses the preset angle and radius scale held in App.WAngle and App.WRadiusScale,
            // and resets the other two options first for the same reason as Default.
            if (ischeck)
            {
                optDefault.Reset();
                optCold.Reset();
                SetTemperFromAngle(App.WAngle, App.WRadiusScale);
                DataReportHelper.DataReportIntelWarm();
            }
        }

        /// <summary>
        /// 当Cold选项被选中时
        /// </summary>
        private void optCold_ItemChooseChangeEvent(object sender, bool ischeck)
        {
            // Cold uses App.CAngle and App.CRadiusScale and clears Default and Warm before
            // SaveCustomAction records the flags.
            if (ischeck)
            {
                optDefault.Reset();
                optWarm.Reset();
                SetTemperFromAngle(App.CAngle, App.CRadiusScale);
                DataReportHelper.DataReportIntelCold();
            }
        }

        /// <summary>
        /// 当鼠标在色温透视图的相应区域点击时，透视图上的移动点随鼠标移动两次（第一次为向内收缩，第二次为外移）
        /// </summary>
        private void CircleForIntel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {     
            // All presets are cleared first so that a manual click is saved with IsIntelDefault,
            // IsIntelCold and IsIntelWarm all 0. The flag then lets GridMain_MouseMove continue
            // the drag.
            optDefault.Reset();
            optCold.Reset();
            optWarm.Reset();
            IsCircleThumbMouseDown = true;
            Point mousePositionInCircle = e.GetPosition(this.CircleForIntel);
            SetTemperFromPoint(mousePositionInCircle);

        }

        /// <summary> 
        /// 通过角度和半径来控制小圆点的位置
        /// </summary>
        /// <param name="angle">相对于Y轴的偏角</param>
        /// <param name="r_scale">相对于半径为80的偏移量</param>
        /// <returns>设置结果，成功为0</returns>
        private int SetTemperFromAngle(float angle, float r_scale)
        {
            // The angle is in radians from the positive x direction, with screen y flipped so that
            // positive angles point up. Angle 0 with scale 1 gives (160, 80); π/2 with scale 0.5
            // gives (80, 40). The scale is capped at 1 but not floored, and below 0.01 in
            // magnitude the point stays at the center.
            r_scale = r_scale > 1 ? 1 : r_scale;
            float x = circle_radius;
            float y = circle_radius;
            if (Math.Abs(r_scale) > 0.01)
            {
                x = (float)(circle_radius * r_scale * System.Math.Cos(angle) + circle_radius);
                y = (float)(circle_radius - circle_radius * r_scale * System.Math.Sin(angle));
            }
            Util.Tools.RGB gammaRGB = new Util.Tools.RGB(1, 1, 1);
            // The dot moves even when the gamma write is skipped or fails.
            this.PointForIntel.Margin = new Thickness(x, y, 0, 0);
            int setResult = intelResult;
            // A new gamma write is issued only before the first call has ever run (setGammNum ==
            // 0) or after the previous call reported 0. Marking intelResult as -101 first blocks
            // further writes until the background call stores its result. When the write is
            // skipped, setResult keeps the failed result, so the position is not saved.
            if (intelResult == 0 || setGammNum == 0) // 确保对gamma硬件表内部初始化的时候只设置一次gamma值
            {
                intelResult = -101;
                setResult = SetGammaInRgb(x, y, ref gammaRGB);
            }           
            if (setResult == 0)
            {
                SaveCustomAction(angle, r_scale, gammaRGB);
                DataReportHelper.DataReportIntelValue();
            }
            return setResult;
        }

        /// <summary> 
        /// 通过鼠标在椭圆相应的点来控制小圆点的位置
        /// </summary>
        /// <param name="point">鼠标点位的点击坐标</param>
        /// <returns>设置结果，成功为0</returns>
        private int SetTemperFromPoint(Point point)
        {
            // dx and dy are offsets from the center with y flipped upward. acos gives 0..π, and a
            // negative dy mirrors it to π..2π. For example, (80, 200) gives dx 0, dy −120,
            // distance 120 and angle 3π/2. Since 120 > 80 the point is moved to the rim at (80,
            // 160), and the saved radius scale is 1.
            float dx = (float)(point.X - circle_radius);
            float dy = (float)(circle_radius - point.Y);
            /// 假设椭圆圆心在坐标系原点; # y轴比x轴小，在offset后减去改y转换为相应的坐标系
            float distance = (float)System.Math.Sqrt(dx * dx + dy * dy);
            float angle = 0;
            // Within 0.1 pixel of the center the angle stays 0, so dx is never divided by a
            // near-zero distance.
            if (Math.Abs(distance) > 0.1)
            {
                /// 得到circle相对于Y轴的夹角
                angle = (float)System.Math.Acos(dx / distance);
                if (dy < 0)
                {
                    angle = (float)(2 * System.Math.PI - angle);
                }
            }
            /// 总是沿直线移动椭圆边界点
            if (distance > circle_radius)
            {
                distance = (float)circle_radius;
                dx = (float)(circle_radius * System.Math.Cos(angle) + circle_radius);
                dy = (float)(circle_radius - circle_radius * System.Math.Sin(angle));
            }
            /// 椭圆半径范围内可随意移动
            else
            {
                // Inside the circle, dx and dy now hold the absolute point for the margin and the
                // RGB lookup, no longer offsets from the center.
                dx = (float)point.X;
                dy = (float)point.Y;
            }
            /// 更新UI 颜色选取小圆圈位置
            Util.Tools.RGB gammaRGB = new Util.Tools.RGB(1, 1, 1);
            this.PointForIntel.Margin = new Thickness(dx, dy, 0, 0);
            /// 设置显卡 GAMMA 表
            int setResult = intelResult;
            if (intelResult == 0 || setGammNum== 0) // 确保对gamma硬件表内部初始化的时候只设置一次gamma值
            {
                intelResult = -101;
                setResult = SetGammaInRgb(dx, dy, ref gammaRGB);
            }          
            if (setResult == 0)
            {
                // distance / 80 is exactly 1 for a projected point and between 0 and 1 inside the
                // circle.
                SaveCustomAction(angle, distance / circle_radius, gammaRGB);
                DataReportHelper.DataReportIntelValue();
            }
            return setResult;
        }
        /// <summary>
        /// 得到各种线条的角度和半径，并将对应的参数写入到native.ini文件中
        /// </summary>
        /// <param name="angle">圆上的点与(0,0)构成的直线与Y轴的夹角的弧度</param>
        /// <param name="r_scale">圆上的点与圆心构成的直线的长度与圆的半径的比值</param>
        /// <param name="rgb">gamma表对应的RGB值</param>
        private void SaveCustomAction(float angle, float r_scale, Util.Tools.RGB rgb)
        {
            // Updates App and writes eight CIRCLE keys plus both BLUEPROTECT keys, so every
            // successful circle or blue-protect change also saves the current factor and slider.
            // Float values are converted with ToString under the current culture.
            App.CircleRadiusScale = r_scale;
            App.CircleAngle = angle;
            App.CircleR = rgb.r;
            App.CircleG = rgb.g;
            App.CircleB = rgb.b;
            App.IsIntelDefault = optDefault.IsCheck ? 1 : 0;
            App.IsIntelCold = optCold.IsCheck ? 1 : 0;
            App.IsIntelWarm = optWarm.IsCheck ? 1 : 0;
            App.Write("CIRCLE", "Angle", App.CircleAngle.ToString(), App.INIFilePath);
            App.Write("CIRCLE", "RadiusScale", App.CircleRadiusScale.ToString(), App.INIFilePath);
            App.Write("CIRCLE", "R", App.CircleR.ToString(), App.INIFilePath);
            App.Write("CIRCLE", "G", App.CircleG.ToString(), App.INIFilePath);
            App.Write("CIRCLE", "B", App.CircleB.ToString(), App.INIFilePath);
            App.Write("CIRCLE", "IsIntelDefault", App.IsIntelDefault.ToString(), App.INIFilePath);
            App.Write("CIRCLE", "IsIntelCold", App.IsIntelCold.ToString(), App.INIFilePath);
            App.Write("CIRCLE", "IsIntelWarm", App.IsIntelWarm.ToString(), App.INIFilePath);

            App.Write("BLUEPROTECT", "CurrentBlueProtect", ((int)(protectValue * 1000)).ToString(), App.INIFilePath);
            App.Write("BLUEPROTECT", "CurrentBlueProtectSlider", App.currentBlueProtectSlider.ToString(), App.INIFilePath);
        }

        /// <summary>
        /// 设置gamma值
        /// </summary>
        /// <param name="x">x轴坐标</param>
        /// <param name="y">y轴坐标</param>
        /// <param name="rgb">gamma对应的RGB值</param>
        /// <returns>成功则返回0</returns>
        private int SetGammaInRgb(float x, float y, ref Util.Tools.RGB rgb)
        {
            // Gains come from CoordinateChange.GetRGBGain, using the alpha table InitUI loaded.
            // They are copied into locals so the worker thread uses this call's values.
            rgb = Util.Tools.CoordinateChange.GetRGBGain(x, y, circle_radius);
            int gammFlag = 0;
            float r = rgb.r;
            float g = rgb.g;
            float b = rgb.b;

            // The native gamma call runs on a separate thread. intelResult, gammFlag and
            // setGammNum are written from that thread. The method waits for the thread and returns
            // the result of the native call.
            Thread t = new Thread(() =>
            {
                // Each branch stores the native result both in intelResult, which reopens the gate
                // when it is 0, and in gammFlag, which this method returns.
                if (display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_INTEL)
                {
                    var deviceTypeStr = deviceType.ToString();
                    intelResult = SetTemperatureForIntel(r, g, b, (uint)App.EyeProtectValue, protectValue, deviceTypeStr);
                    gammFlag = intelResult;
                    setGammNum++;
                }
                else if(display_type == Util.Tools.DISPLAY_TYPE.DISPLAY_AMD)
                {
                      intelResult = SetTemperatureForAMD(r, g, b, (uint)App.EyeProtectValue, protectValue);
                      gammFlag = intelResult;
                      setGammNum++;
                }
                else
                {
                     intelResult = SetTemperatureForNvidia(r, g, b, (uint)App.EyeProtectValue, protectValue);
                     gammFlag = intelResult;
                     setGammNum++;
                }
            });
            // Join blocks the calling UI thread until the native call returns, so writes never
            // overlap and the shared fields are settled before gammFlag is returned.
            t.Start();
            t.Join();
            return gammFlag;
        }
        /// <summary>
        /// 依赖于原有的色温分布的上的颜色分布，只是通过改变防蓝光值得到新的颜色分布
        /// </summary>
        /// <param name="protectValue">蓝光值</param> 
        /// <returns>成功则返回0</returns>
        private int ProtectSetInRgb(double protectValue)
        {
            // Rebuilds the dot position from the saved App.CircleAngle and App.CircleRadiusScale,
            // as SetTemperFromAngle does, so that only the factor changes. The gamma thread reads
            // the protectValue field, which ProtectNumAdjust has already updated.
            float angle = App.CircleAngle;
            float r_scale = App.CircleRadiusScale;
            r_scale = r_scale > 1 ? 1 : r_scale;
            float x = circle_radius;
            float y = circle_radius;
            /// if radius = 0, point in circle center  # 若相对Y轴的夹角非常小，则认为小圆点的位置就在椭圆中心
            if (Math.Abs(r_scale) > 0.01)
            {
                x = (float)(circle_radius * r_scale * System.Math.Cos(angle) + circle_radius);
                y = (float)(circle_radius - circle_radius * r_scale * System.Math.Sin(angle));
            }
            Util.Tools.RGB gammaRGB = new Util.Tools.RGB(1, 1, 1);
            this.PointForIntel.Margin = new Thickness(x, y, 0, 0);
            int setResult = intelResult;
            if (intelResult == 0 || setGammNum == 0)
            {
                intelResult = -101;
                setResult = SetGammaInRgb(x, y, ref gammaRGB);
            }
            if (setResult == 0)
            {
                SaveCustomAction(angle, r_scale, gammaRGB);
                DataReportHelper.DataReportIntelValue();
            }
            return setResult;
        }

        /// <summary>
        /// 根据当前防蓝光滑动条的值，将防蓝光的值应用到设置gamma的表上
        /// </summary>
        private void ProtectNumAdjust(int value)
        {
            // Slider and factor are updated in memory before the native call, and the INI entries
            // follow only a 0 result. For example, slider 300 with base 0.53 gives 0.53 − (105 ×
            // 0.053) / 171, about 0.497.
            App.currentBlueProtectSlider = value;
            protectValue = DifferentDeviceTemperature();
            protectValue = ChangePositionToProtectNum(value, protectValue);

            if (ProtectSetInRgb(protectValue) == 0)
            {
                App.Write("BLUEPROTECT", "CurrentBlueProtect", ((int)(protectValue * 1000)).ToString(), App.INIFilePath);
                App.Write("BLUEPROTECT", "CurrentBlueProtectSlider", value.ToString(), App.INIFilePath);
            }

        }
        #endregion

        private void EbookSwitch_Open(object sender, RoutedEventArgs e)
        {
            // Both e-book switch events call SwitchEbookMode, which reads the new state from
            // switchEBook itself.
            SwitchEbookMode();
        }

        private void EbookSwitch_Close(object sender, RoutedEventArgs e)
        {
            SwitchEbookMode();
        }
    }
}
