/*
 * Shows a headphone pop-up. It reads device details and battery levels from application properties
 * and registers native callbacks for connection status and battery updates. On the paired path it
 * shows a separate link-back window; on the nearby path it plays a chain of video pages. On the
 * nearby path a looping introduction video waits for a connect click, which starts the native
 * connect call and a frame animation. Each end of that video checks the status stored by the
 * callback, then moves on to a detail video with timed feature tips, a temperature tip page and
 * finally a battery page. One DispatcherTimer drives every timed step: its tick handler picks a
 * branch from pageType first and videoPage second, and measures elapsed milliseconds against
 * StartTime, which each page that starts the timer resets.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace CyveNix
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 当前页面显示
        /// </summary>
        private DisplayPageType pageType = DisplayPageType.Other;

        /// <summary>
        /// 视频页面
        /// </summary>
        private VideoPage videoPage = VideoPage.Other;

        /// <summary>
        /// 连接方式
        /// </summary>
        private string connectWayArgs = "";

        /// <summary>
        /// 耳机名称
        /// </summary>
        private string headphoneNameArgs = "";

        /// <summary>
        /// 耳机机型
        /// </summary>
        private string headphoneModelArgs = "";

        /// <summary>
        /// 耳机mac地址
        /// </summary>
        private ulong headphoneMac;

        /// <summary>
        /// 耳机是否正在充电
        /// </summary>
        private bool charging = false;

        /// <summary>
        /// 通话
        /// </summary>
        private bool commucationAppearFlag = false;

        /// <summary>
        /// 鼓膜舒适降噪
        /// </summary>
        private bool noiseAppearFlag = false;

        /// <summary>
        /// 智能音量控制
        /// </summary>
        private bool volumeAppearFlag = false;

        /// <summary>
        /// 体温测量
        /// </summary>
        private bool TemptureAppearFlag = false;

        /// <summary>
        /// 通话 消失
        /// </summary>
        private bool commucationDisFlag = false;

        /// <summary>
        /// 鼓膜舒适降噪 消失
        /// </summary>
        private bool noiseDisFlag = false;

        /// <summary>
        /// 智能音量控制 消失
        /// </summary>
        private bool volumeDisFlag = false;

        /// <summary>
        /// 连接中文字 显示
        /// </summary>
        private bool TemptureDisFlag = false;

        /// <summary>
        /// 临近获取电量状态 标志
        /// </summary>
        private bool nearbyGetBatteryLevel = false;

        /// <summary>
        /// 连接状态
        /// </summary>
        private ushort ConnectStatus;

        /// <summary>
        /// 左耳机电池电量
        /// </summary>
        private ushort leftBatteryLevel = 0;

        /// <summary>
        /// 右耳机电池电量
        /// </summary>
        private ushort rightBatteryLevel = 0;

        /// <summary>
        /// 盒子电量
        /// </summary>
        private ushort batteryCaseLevel = 0;

        /// <summary>
        /// Current frame number of the connecting animation; SetAnimPicture and ReloadAnimPicture
        /// keep it between AnimPicStartIndex and AnimPicEndIndex, which SetAnimPicture sets to 1
        /// and 24.
        /// </summary>
        private int AnimPicIndex = 0;

        private int AnimPicStartIndex = 0;

        private int AnimPicEndIndex = 0;

        /// <summary>
        /// Counts clicks on the Know button: zero means the next click opens the battery page, and
        /// any later click exits the process.
        /// </summary>
        private int knowButtonClickTime = 0;

        // will be called from c++ code to return a result to c#
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void GetDeviceStatusCallbackHandler(ulong mac, ushort status);

        /// <summary>
        /// Native battery callback signature; GetBatteryLevel treats the last argument as charging
        /// only when it equals 1.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void GetBatteryLevelCallbackHandler(ulong mac, ushort left, ushort right, ushort total, ushort isCharging);

        /// <summary>
        /// Both delegate instances are held in fields so they stay reachable for the garbage
        /// collector while the native side keeps the function pointers registered in the
        /// constructor.
        /// </summary>
        private GetDeviceStatusCallbackHandler GetDeviceStatusFun;

        private GetBatteryLevelCallbackHandler GetBatteryLevelFun;

        /// <summary>
        /// Single timer for all timed steps; TimerActionChange reads pageType and videoPage to
        /// choose what a tick does, and each page sets its own interval before starting it.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer descriptionChangeTimer;

        /// <summary>
        /// Start of the current timed step in milliseconds, computed as DateTime.Ticks / 10000
        /// because one tick is 100 ns; the tick handler subtracts it from the current value.
        /// </summary>
        private long StartTime;

        /// <summary>
        /// One MediaPlayer is reused for every video; opening a new file replaces the previous one,
        /// and its MediaEnded handler is attached once in DisplayPageDescription.
        /// </summary>
        private MediaPlayer player;

        /// <summary>
        /// Pop-up shown instead of this window on the paired path; it is created only there, so it
        /// stays null on the nearby path.
        /// </summary>
        private LinkBackWindow PopUpWindowObject;

        /// <summary>
        /// 耳机连接状态
        /// </summary>
        private enum HeadphoneConnectionStatus
        {
            /// <summary>
            /// 设备未连接
            /// </summary>
            DISAPPEAR,

            /// <summary>
            /// 设备已经连接
            /// </summary>
            CONNECTED
        }

        /// <summary>
        /// 连接当前页面显示状态
        /// </summary>
        private enum DisplayPageType
        {
            /// <summary>
            /// 连接页面
            /// </summary>
            Connecting,

            /// <summary>
            /// 功能简介页面
            /// </summary>
            DisplayDescription,

            /// <summary>
            /// 默认
            /// </summary>
            Other
        }

        /// <summary>
        /// Which video is playing; MediaPlayerEnded switches on it, and the tick handler checks it
        /// only when pageType is Other.
        /// </summary>
        private enum VideoPage
        {
            /// <summary>
            /// 引导页面
            /// </summary>
            IntroductionPage,

            /// <summary>
            /// 详情页面
            /// </summary>
            DescriptionPage,

            /// <summary>
            /// 电量页面
            /// </summary>
            BatteryPage,

            /// <summary>
            /// 默认
            /// </summary>
            Other
        }

        /// <summary>
        /// Hands the status callback to the native helper; GetDeviceStatus then stores status
        /// values reported for the matching address.
        /// </summary>
        [DllImport("CyveNixHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void RegisterDeviceStatusCallback(GetDeviceStatusCallbackHandler callBackFun);

        [DllImport("CyveNixHelper.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void RegisterBatteryLevelCallback(GetBatteryLevelCallbackHandler callBackFun);

        /// <summary>
        /// Starts a connection to the given address in the native helper; OnButtonCloseClick passes
        /// 0 instead of an address.
        /// </summary>
        [DllImport("CyveNixHelper.dll")]
        public static extern void ConnectBluetoothDevice(ulong headphoneMac);

        /// <summary>
        /// Returns a status code for the address; the constructor passes 1 on the paired path and
        /// expects 2, and passes 0 on the nearby path, where any result other than -1 lets it
        /// continue.
        /// </summary>
        [DllImport("CyveNixHelper.dll")]
        public static extern short GetBluetoothDeviceStatus(ulong headphoneMac, ushort connectWay);

        /// <summary>
        /// 构造函数
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // Each value comes from Application.Current.Properties, filled before this window is
            // built; a missing key keeps the field default, so name and model stay empty and
            // levels stay 0.
            if (Application.Current.Properties["connectWayArgs"] != null)
            {
                this.connectWayArgs = Application.Current.Properties["connectWayArgs"].ToString();
            }

            if (Application.Current.Properties["headphoneNameArgs"] != null)
            {
                this.headphoneNameArgs = Application.Current.Properties["headphoneNameArgs"].ToString();
            }

            if (Application.Current.Properties["headphoneModelArgs"] != null)
            {
                this.headphoneModelArgs = Application.Current.Properties["headphoneModelArgs"].ToString();
            }

            if (Application.Current.Properties["headphoneMac"] != null)
            {
                // The address is parsed as hexadecimal without a prefix, for example "1F" gives
                // 31; text that is not hex throws FormatException during construction.
                this.headphoneMac = ulong.Parse(Application.Current.Properties["headphoneMac"].ToString(), NumberStyles.HexNumber);
            }

            if (Application.Current.Properties["LeftBatteryLevel"] != null)
            {
                // Battery levels must parse as ushort; non-numeric text or a value outside
                // 0..65535 throws during construction.
                this.leftBatteryLevel = ushort.Parse(Application.Current.Properties["LeftBatteryLevel"].ToString());
            }

            if (Application.Current.Properties["RightBatteryLevel"] != null)
            {
                this.rightBatteryLevel = ushort.Parse(Application.Current.Properties["RightBatteryLevel"].ToString());
            }

            if (Application.Current.Properties["BatteryCaseLevel"] != null)
            {
                this.batteryCaseLevel = ushort.Parse(Application.Current.Properties["BatteryCaseLevel"].ToString());
            }

            if (Application.Current.Properties["BatteryCharging"] != null)
            {
                // Only the exact number 1 counts as charging; "0" or "2" both give false.
                this.charging = (ushort.Parse(Application.Current.Properties["BatteryCharging"].ToString()) == 1) ? true : false;
            }

            // Both callbacks are registered before the status queries below run.
            GetDeviceStatusFun = new GetDeviceStatusCallbackHandler(GetDeviceStatus);
            GetBatteryLevelFun = new GetBatteryLevelCallbackHandler(GetBatteryLevel);
            RegisterDeviceStatusCallback(GetDeviceStatusFun);
            RegisterBatteryLevelCallback(GetBatteryLevelFun);

            // The timer is created with a zero interval and is not started here; each page that
            // uses it sets its own interval before Start.
            this.descriptionChangeTimer = new System.Windows.Threading.DispatcherTimer();
            this.descriptionChangeTimer.Tick += new EventHandler(this.TimerActionChange);
            descriptionChangeTimer.Interval = new System.TimeSpan(000000000);
            // ScrubbingEnabled lets the player render frames while paused or seeking.
            player = new MediaPlayer() { ScrubbingEnabled = true };
            // Paired: status 2 from query mode 1 hides this window and shows the link-back pop-up
            // with the battery values read above, any other status exits. Nearby: any status
            // except -1 starts the introduction video, -1 exits. Any other connectWayArgs value
            // starts neither path, leaving the window with no video or timer running.
            if (connectWayArgs == "paired")
            {
                if (MainWindow.GetBluetoothDeviceStatus(this.headphoneMac, 1) == 2)
                {
                    this.Hide();
                    PopUpWindowObject = new LinkBackWindow();
                    PopUpWindowObject.Topmost = true;
                    DisplayLinkBackPage();
                }
                else
                {
                    ExitApp();
                }
            }
            else if (connectWayArgs == "nearby")
            {
                if (MainWindow.GetBluetoothDeviceStatus(this.headphoneMac, 0) != -1)
                {
                    DisplayPageDescription();
                }
                else
                {
                    ExitApp();
                }
            }
        }

        /// <summary>
        /// 获取蓝牙耳机连接状态
        /// </summary>
        /// <param name="mac">耳机mac</param>
        /// <param name="status">连接状态</param>
        private void GetDeviceStatus(ulong mac, ushort status)
        {
            // Callbacks for other addresses are ignored; the stored value is read only when the
            // introduction video ends, so a status change takes effect at the end of a video loop.
            if (headphoneMac == mac)
            {
                ConnectStatus = status;
            }
        }

        /// <summary>
        /// 称述SPP设备电量
        /// </summary>
        /// <param name="mac">耳机mac</param>
        /// <param name="left">左耳机电量</param>
        /// <param name="right">右耳机电量</param>
        /// <param name="total">盒子电量</param>
        /// <param name="isCharging">是否处于充电中</param>
        private void GetBatteryLevel(ulong mac, ushort left, ushort right, ushort total, ushort isCharging)
        {

            // Updates are accepted only for the configured address and only on the nearby path; on
            // the paired path the pop-up keeps the values read in the constructor.
            if (headphoneMac == mac && this.connectWayArgs == "nearby")
            {
                this.leftBatteryLevel = left;
                this.rightBatteryLevel = right;
                this.batteryCaseLevel = total;
                this.charging = isCharging == 1 ? true : false;
                // Values are always stored, but painted here only while the battery page shows and
                // DisplayBatteryPage has not painted yet; once nearbyGetBatteryLevel is true,
                // later updates are stored without repainting. BeginInvoke queues the paint onto
                // the dispatcher thread that owns the controls.
                if (this.nearbyGetBatteryLevel == false)
                {
                    if (this.videoPage == VideoPage.BatteryPage)
                    {
                        this.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            PaintBatteryLevel();
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Tick handler for every timed step. It checks pageType before videoPage, so while the
        /// connecting animation runs (pageType Connecting, videoPage IntroductionPage) the
        /// introduction branch is skipped. Elapsed time is measured in milliseconds from StartTime,
        /// so the thresholds, not the tick rate, decide when each step happens.
        /// </summary>
        private void TimerActionChange(Object sender, EventArgs e)
        {
            if (pageType == DisplayPageType.DisplayDescription)
            {
                // Feature tips follow a fixed schedule in ms: communication in at 2000 and out at
                // 6000, noise reduction 6150/11500, volume 11650/18700, temperature in at 18850.
                // Each step has a once-only flag and a window, so a tick at 6100 ms runs only the
                // communication fade-out; if no tick lands inside a window, that step is skipped.
                // The flags are never reset, so the schedule plays once.
                long timeStampResult = DateTime.Now.Ticks / 10000 - StartTime;
                if (timeStampResult >= 2000 && timeStampResult < 6000 && commucationAppearFlag == false)
                {
                    commucationAppearFlag = true;
                    FloatElement(FuncationTitle, 0.0, 1.0, 300);
                    FuncationTitle.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_COMUNICATION");
                    FloatElement(FuncationDescription, 0.0, 1.0, 300);
                    FuncationDescription.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_COMUNICATION_DES");
                }
                else if (timeStampResult >= 6000 && timeStampResult < 6150 && commucationDisFlag == false)
                {
                    commucationDisFlag = true;
                    // The fade-out steps reassign the same text, so the outgoing tip stays in
                    // place while its opacity drops over 150 ms.
                    FloatElement(FuncationTitle, 1.0, 0.0, 150);
                    FuncationTitle.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_COMUNICATION");
                    FloatElement(FuncationDescription, 1.0, 0.0, 150);
                    FuncationDescription.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_COMUNICATION_DES");
                }
                else if (timeStampResult >= 6150 && timeStampResult < 11500 && noiseAppearFlag == false)
                {
                    noiseAppearFlag = true;
                    FuncationTitle.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_REDUCE_NOISE");
                    FloatElement(FuncationTitle, 0.0, 1.0, 300);
                    FuncationDescription.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_REDUCE_NOISE_DES");
                    FloatElement(FuncationDescription, 0.0, 1.0, 300);
                }
                else if (timeStampResult >= 11500 && timeStampResult < 11650 && noiseDisFlag == false)
                {
                    noiseDisFlag = true;
                    FuncationTitle.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_REDUCE_NOISE");
                    FloatElement(FuncationTitle, 1.0, 0.0, 150);
                    FuncationDescription.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_REDUCE_NOISE_DES");
                    FloatElement(FuncationDescription, 1.0, 0.0, 150);
                }
                else if (timeStampResult >= 11650 && timeStampResult < 18700 && volumeAppearFlag == false)
                {
                    volumeAppearFlag = true;
                    FuncationTitle.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_ADJUST_VOLUME");
                    FloatElement(FuncationTitle, 0.0, 1.0, 300);
                    FuncationDescription.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_ADJUST_VOLUME_DES");
                    FloatElement(FuncationDescription, 0.0, 1.0, 300);
                }
                else if (timeStampResult >= 18700 && timeStampResult < 18850 && volumeDisFlag == false)
                {
                    volumeDisFlag = true;
                    FuncationTitle.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_ADJUST_VOLUME");
                    FloatElement(FuncationTitle, 1.0, 0.0, 150);
                    FuncationDescription.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_ADJUST_VOLUME_DES");
                    FloatElement(FuncationDescription, 1.0, 0.0, 150);
                }
                else if (timeStampResult >= 18850 && timeStampResult < 24000 && TemptureAppearFlag == false)
                {
                    TemptureAppearFlag = true;
                    FuncationTitle.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_MEAS_TEMPETURE");
                    FloatElement(FuncationTitle, 0.0, 1.0, 300);
                    FuncationDescription.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_MEAS_TEMPETURE_DES");
                    FloatElement(FuncationDescription, 0.0, 1.0, 300);
                }
            }
            else if (pageType == DisplayPageType.Connecting)
            {
                long timeStampResult = DateTime.Now.Ticks / 10000 - StartTime;
                // After 300 ms the connecting text fades in once; TemptureDisFlag serves as its
                // once-only flag here.
                if (timeStampResult > 300 && TemptureDisFlag == false)
                {
                    FloatElement(Connecting, 0.0, 1.0, 300);
                    Connecting.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_CONNECTING");
                    TemptureDisFlag = true;
                }

                // Every tick advances one frame; with the 300 ms interval set in
                // PlaceConnectingLocation, the 24 frames loop about every 7.2 s.
                ReloadAnimPicture();
            }
            else if (videoPage == VideoPage.IntroductionPage)
            {
                // Waits 1030 ms after the introduction video starts before showing the buttons.
                long timeStampResult = DateTime.Now.Ticks / 10000 - StartTime;
                if (timeStampResult < 1030)
                {
                    return;
                }

                // The buttons and name appear only when the headphone name contains this fixed
                // model string; for other names nothing is shown and the timer keeps ticking and
                // repeating this check.
                if (this.headphoneNameArgs.Contains("Earbuds 3 Pro"))
                {
                    FloatElement(ButtonCancel, 0.0, 1.0, 300);
                    ButtonCancel.Visibility = Visibility.Visible;
                    FloatElement(ButtonConnect, 0.0, 1.0, 300);
                    ButtonConnect.Visibility = Visibility.Visible;
                    FloatElement(HeadPhoneName, 0.0, 1.0, 300);
                    HeadPhoneName.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_HEADPHONE_NAME");
                    // Stopping here makes the fade-in run once; the next Start comes from the
                    // connect click.
                    this.descriptionChangeTimer.Stop();
                }
            }
            else if (videoPage == VideoPage.BatteryPage)
            {
                // Waits 1033 ms after DisplayBatteryPage restarts the timer; then, for the same
                // model string, it fades in the three battery indicators, the charging icons when
                // charging, the Know button and the connected text, once only because the timer is
                // stopped at the end.
                long timeStampResult = DateTime.Now.Ticks / 10000 - StartTime;
                if (timeStampResult < 1033)
                {
                    return;
                }

                if (this.headphoneNameArgs.Contains("Earbuds 3 Pro"))
                {
                    this.leftBattery.Visibility = Visibility.Visible;
                    this.rightBattery.Visibility = Visibility.Visible;
                    this.BatteryCase.Visibility = Visibility.Visible;
                    FloatElement(this.leftBattery, 0.0, 1.0, 300);
                    FloatElement(this.rightBattery, 0.0, 1.0, 300);
                    FloatElement(this.BatteryCase, 0.0, 1.0, 300);
                    // All three charging icons depend on the single charging flag, so they all
                    // show or none do.
                    if (charging)
                    {
                        this.leftCharging.Visibility = Visibility.Visible;
                        this.rightCharging.Visibility = Visibility.Visible;
                        this.caseCharging.Visibility = Visibility.Visible;
                        FloatElement(this.leftCharging, 0.0, 1.0, 300);
                        FloatElement(this.rightCharging, 0.0, 1.0, 300);
                        FloatElement(this.caseCharging, 0.0, 1.0, 300);
                    }

                    FloatElement(ButtonKnow, 0.0, 1.0, 300);
                    ButtonKnow.Visibility = Visibility.Visible;
                    FuncationTitle.Visibility = Visibility.Visible;
                    FuncationDescription.Visibility = Visibility.Visible;
                    FloatElement(FuncationTitle, 0.0, 1.0, 300);
                    FuncationTitle.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_CONNECTED");
                    FloatElement(FuncationDescription, 0.0, 1.0, 300);
                    FuncationDescription.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_CONNECTED_DES");
                    this.descriptionChangeTimer.Stop();
                }
            }
        }

        /// <summary>
        /// 显示功能视频引导页面
        /// </summary>
        private void DisplayPageDescription()
        {
            // Called only from the constructor, so the MediaEnded handler is attached once. The
            // video path is relative and built from the model, for example model folder "X" gives
            // res/headphone/X/ear_detect_overlap.mp4.
            this.videoPage = VideoPage.IntroductionPage;
            player.Open(new Uri(@"res/headphone/" + this.headphoneModelArgs + "/ear_detect_overlap.mp4", UriKind.Relative));
            // The video is drawn into a fixed 352 x 391 rectangle offset by 41,33 and painted as
            // the grid background; OnButtonKnow later restores the grid to the same 352 x 391
            // size.
            var drawing = new VideoDrawing() { Rect = new Rect(41, 33, 352, 391), Player = player };
            var brush = new DrawingBrush(drawing);
            player.MediaEnded += MediaPlayerEnded;
            PlayerGrid.Background = brush;
            player.Play();
            // A 1 ms interval makes ticks arrive as fast as the dispatcher allows; the millisecond
            // thresholds in the tick handler decide the timing.
            descriptionChangeTimer.Interval = new System.TimeSpan(0, 0, 0, 0, 1);
            StartTime = DateTime.Now.Ticks / 10000;
            descriptionChangeTimer.Start();
        }

        /// <summary>
        /// 显示详细功能连接成功界面
        /// </summary>
        private void DisplayPageDetail()
        {
            this.videoPage = VideoPage.DescriptionPage;
            // Dispatcher.Invoke runs the body on the application's UI thread and waits for it;
            // when the caller is already on that thread, the body runs directly.
            Application.Current.Dispatcher.Invoke(() =>
            {
                player.Open(new Uri(@"res/headphone/" + this.headphoneModelArgs + "/ear_connected_success_overlap.mp4", UriKind.Relative));
                descriptionChangeTimer.Start();
                StartTime = DateTime.Now.Ticks / 10000;
                // Setting pageType to DisplayDescription switches the tick handler to the feature
                // tip schedule, measured from the StartTime set just above.
                pageType = DisplayPageType.DisplayDescription;
                descriptionChangeTimer.Interval = new System.TimeSpan(0, 0, 0, 0, 1);
                player.Play();
            });
        }

        /// <summary>
        /// 显示Ai体温测量页面
        /// </summary>
        private void DisplayPageMeaTempe()
        {
            // Entered from the end of the detail video or the Jump button. The player is stopped
            // and the link-repeat video is opened but not played, because OnButtonKnow plays it
            // later. Shrinking the grid to 0 x 0 hides the video while TipsImage shows, and
            // pageType Other with the timer stopped leaves no timed step running.
            FloatElement(ButtonKnow, 0.0, 1.0, 150);
            FloatElement(FuncationTitle, 0.0, 1.0, 150);
            FuncationTitle.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_MEAS_TEMPETURE");
            FloatElement(FuncationDescription, 0.0, 1.0, 150);
            FuncationDescription.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_MEAS_TEMPETURE_DES2");
            ButtonKnow.Visibility = Visibility.Visible;
            player.Stop();
            player.Open(new Uri(@"res/headphone/" + this.headphoneModelArgs + "/ear_connected_success_overlap_link_repeat.mp4", UriKind.Relative));
            descriptionChangeTimer.Stop();
            PlayerGrid.Height = 0;
            PlayerGrid.Width = 0;
            TipsImage.Visibility = Visibility.Visible;
            ButtonClose.Visibility = Visibility.Hidden;
            pageType = DisplayPageType.Other;
        }

        /// <summary>
        /// Reached from the first Know click, which has already set videoPage to BatteryPage, so
        /// the restarted timer runs the battery branch of the tick handler.
        /// </summary>
        private void DisplayBatteryPage()
        {
            descriptionChangeTimer.Interval = new System.TimeSpan(0, 0, 0, 0, 1);
            descriptionChangeTimer.Start();
            StartTime = DateTime.Now.Ticks / 10000;
            // The tip texts fade out and are hidden; the battery branch makes them visible again
            // with the connected text.
            FloatElement(FuncationTitle, 1.0, 0.0, 150);
            FuncationTitle.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_MEAS_TEMPETURE");
            FloatElement(FuncationDescription, 1.0, 0.0, 150);
            FuncationDescription.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_MEAS_TEMPETURE_DES2");
            FuncationTitle.Visibility = Visibility.Hidden;
            FuncationDescription.Visibility = Visibility.Hidden;
            // Paints the stored levels once if any of them is non-zero. If all three are 0, the
            // flag stays false and GetBatteryLevel then repaints on each update while this page
            // shows.
            if (nearbyGetBatteryLevel == false && (leftBatteryLevel != 0 || rightBatteryLevel != 0 || batteryCaseLevel != 0))
            {
                PaintBatteryLevel();
                nearbyGetBatteryLevel = true;
            }
        }

        /// <summary>
        /// 刷新电池电量
        /// </summary>
        private void PaintBatteryLevel()
        {
            // Levels are shown as a fraction and as a percent: 85 becomes Value 0.85 and the text
            // "85%".
            this.LeftBattery.Value = (double)this.leftBatteryLevel / 100;
            this.LeftBatteryPercenty.Text = this.leftBatteryLevel.ToString() + "%";
            this.RightBattery.Value = (double)this.rightBatteryLevel / 100;
            this.RightBatteryPercenty.Text = this.rightBatteryLevel.ToString() + "%";
            this.batteryCase.Value = (double)this.batteryCaseLevel / 100;
            this.batteryCasePercenty.Text = this.batteryCaseLevel.ToString() + "%";
        }

        /// <summary>
        /// 弹窗回连界面
        /// </summary>
        private void DisplayLinkBackPage()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                // The text puts the percent sign first, so a level of 85 reads "%85"; BBattery
                // receives the right earbud level.
                PopUpWindowObject.LBattery.Text = "%" + this.leftBatteryLevel.ToString();
                PopUpWindowObject.BBattery.Text = "%" + this.rightBatteryLevel.ToString();
                PopUpWindowObject.BatteryCase.Text = "%" + this.batteryCaseLevel.ToString();
                // The window is shown before the charging icons are chosen; both happen inside the
                // same dispatcher call.
                PopUpWindowObject.Show();
                if (charging)
                {
                    PopUpWindowObject.charging.Visibility = Visibility.Visible;
                    PopUpWindowObject.noCharging.Visibility = Visibility.Hidden;
                }
                else
                {
                    PopUpWindowObject.noCharging.Visibility = Visibility.Visible;
                    PopUpWindowObject.charging.Visibility = Visibility.Hidden;
                }
            });
        }

        /// <summary>
        /// MediaEnded handler that moves between videos according to videoPage; it stays attached
        /// for every file the player opens.
        /// </summary>
        private void MediaPlayerEnded(object sender, EventArgs e)
        {
            if (this.videoPage == VideoPage.BatteryPage)
            {
                // On the battery page the repeat video loops by being reopened and played at each
                // end.
                player.Open(new Uri(@"res/headphone/" + this.headphoneModelArgs + "/ear_connected_success_overlap_repeat.mp4", UriKind.Relative));
                player.Play();
            }
            else if (this.videoPage == VideoPage.DescriptionPage)
            {
                // After the detail video, the last tip fades out and the temperature page follows.
                FuncationTitle.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_MEAS_TEMPETURE");
                FloatElement(FuncationTitle, 1.0, 0.0, 150);
                FuncationDescription.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_MEAS_TEMPETURE_DES");
                FloatElement(FuncationDescription, 1.0, 0.0, 150);
                DisplayPageMeaTempe();
            }
            else if (this.videoPage == VideoPage.IntroductionPage)
            {
                // ConnectStatus holds the last status from the native callback, and CONNECTED is
                // 1. Until it equals 1, the introduction loop video is reopened at each end, so
                // the check repeats once per loop.
                if (this.ConnectStatus == (short)HeadphoneConnectionStatus.CONNECTED)
                {
                    // Once connected, the close button, connecting text and animation are hidden,
                    // the Jump button appears, and the detail video starts; DisplayPageDetail
                    // moves pageType from Connecting to DisplayDescription.
                    FloatElement(ButtonClose, 1.0, 0.0, 150);
                    FloatElement(Connecting, 1.0, 0.0, 150);
                    FloatElement(ButtonJump, 0.0, 1.0, 300);
                    ButtonClose.Visibility = Visibility.Hidden;
                    Connecting.Visibility = Visibility.Hidden;
                    AnimImage.Visibility = Visibility.Hidden;
                    ButtonJump.Visibility = Visibility.Visible;
                    DisplayPageDetail();
                }
                else
                {
                    player.Open(new Uri(@"res/headphone/" + this.headphoneModelArgs + "/ear_detect_overlap_repeat.mp4", UriKind.Relative));
                    player.Play();
                }
            }
        }

        /// <summary>
        /// Starts the native connection and switches to the connecting view. The introduction
        /// branch stopped the timer, so restarting it with a new StartTime drives the connecting
        /// text delay and the frame animation once PlaceConnectingLocation sets pageType.
        /// </summary>
        private void OnButtonConnectClick(object sender, RoutedEventArgs e)
        {
            if (this.headphoneNameArgs.Contains("Earbuds 3 Pro"))
            {
                FloatElement(HeadPhoneName, 1.0, 0.0, 150);
                HeadPhoneName.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_HEADPHONE_NAME");
                FloatElement(ButtonClose, 0.0, 1.0, 150);
            }

            MainWindow.ConnectBluetoothDevice(headphoneMac);
            ButtonCancel.Visibility = Visibility.Hidden;
            ButtonConnect.Visibility = Visibility.Hidden;
            ButtonClose.Visibility = Visibility.Visible;
            StartTime = DateTime.Now.Ticks / 10000;
            descriptionChangeTimer.Start();
            PlaceConnectingLocation();
        }

        private void PlaceConnectingLocation()
        {
            // Centers the connecting text in a 352-wide area and places the 24-unit animation 8
            // units to its left. For a text width of 100: left margin 176 - 50 = 126, right margin
            // 352 - 126 - 100 = 126; animation left 126 - 8 - 24 = 94, right 352 - 94 - 24 = 234.
            int connectingTextLength = MeasureTextWidthYaHei((string)this.FindResource("IDS_PCMANAGER_GENERAL_HEADPHONE_TIPS_CONNECTING"), 16);
            int connectingLeftMargin = 176 - connectingTextLength / 2;
            int connectingRightMargin = 352 - connectingLeftMargin - connectingTextLength;
            Connecting.Width = connectingTextLength;
            Connecting.Margin = new Thickness(connectingLeftMargin, 0, connectingRightMargin, 0);
            Connecting.Visibility = Visibility.Visible;
            int anim_size = 24;
            int anim_left = connectingLeftMargin - 8 - anim_size;
            int anim_right = 352 - anim_left - anim_size;
            AnimImage.Margin = new Thickness(anim_left, 30, anim_right, 30);
            pageType = DisplayPageType.Connecting;
            // 03000000 is a decimal tick count: 3,000,000 ticks of 100 ns give 300 ms between
            // animation frames.
            descriptionChangeTimer.Interval = new System.TimeSpan(03000000);
            SetAnimPicture();
        }

        private int MeasureTextWidthYaHei(string text, double fontSize)
        {
            // Requires the LocaleName application property, because ToString on a missing key
            // throws. The width includes trailing spaces and is truncated to an int.
            var formattedText = new FormattedText(text, CultureInfo.GetCultureInfo(Application.Current.Properties["LocaleName"].ToString()), FlowDirection.LeftToRight, new Typeface("Microsoft YaHei"), fontSize, Brushes.Black);
            return (int)formattedText.WidthIncludingTrailingWhitespace;
        }

        private void OnButtonJumpClick(object sender, RoutedEventArgs e)
        {
            // Skips the rest of the detail video and its tips; the timer is stopped before the
            // temperature page, so no further tip step runs.
            this.ButtonJump.Visibility = Visibility.Hidden;
            descriptionChangeTimer.Stop();
            this.DisplayPageMeaTempe();
        }

        private void OnButtonKnow(object sender, RoutedEventArgs e)
        {
            // First click: the video grid gets back its full size and the player plays the video
            // preloaded by DisplayPageMeaTempe, now as the battery page, whose end handler loops
            // the repeat video.
            if (knowButtonClickTime == 0)
            {
                knowButtonClickTime++;
                this.videoPage = VideoPage.BatteryPage;
                player.Play();
                PlayerGrid.Height = 391;
                PlayerGrid.Width = 352;
                PlayerGrid.Visibility = Visibility.Visible;
                ButtonKnow.Visibility = Visibility.Hidden;
                TipsImage.Visibility = Visibility.Hidden;
                this.ButtonJump.Visibility = Visibility.Hidden;
                DisplayBatteryPage();
            }
            else
            {
                // Any later click, made with the Know button that the battery branch shows again,
                // exits.
                ExitApp();
            }
            
        }

        private void OnButtonCloseClick(object sender, RoutedEventArgs e)
        {
            // Passes 0 to the connect call instead of the headphone address, then exits.
            MainWindow.ConnectBluetoothDevice(0);
            ExitApp();
        }

        private void ExitApp()
        {
            // Runs Close, then Shutdown, then Kill; Process.Kill ends the process at once, so no
            // code after this call runs.
            Close();
            App.Current.Shutdown();
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        private void SetAnimPicture()
        {
            // Frames are loading_1.png through loading_24.png in the application's
            // image/connecting resources; this shows the first one.
            AnimPicStartIndex = 1;
            AnimPicEndIndex = 24;
            AnimPicIndex = AnimPicStartIndex;
            AnimImage.Source = new BitmapImage(new Uri("pack://application:,,,/image/connecting/loading_" + AnimPicIndex.ToString() + ".png"));
            AnimImage.Visibility = Visibility.Visible;
        }

        private void ReloadAnimPicture()
        {
            // Wraps from frame 24 back to frame 1; otherwise advances by one.
            if (AnimPicIndex == AnimPicEndIndex)
            {
                AnimPicIndex = AnimPicStartIndex;
            }
            else
            {
                AnimPicIndex++;
            }

            AnimImage.Source = new BitmapImage(new Uri("pack://application:,,,/image/connecting/loading_" + AnimPicIndex.ToString() + ".png"));
        }

        /// <summary>
        /// Fades an element's opacity from 'from' to 'to' over totalDuration ms. BeginAnimation
        /// replaces any opacity animation already running on the element, and the value stays at
        /// 'to' after completion, so an element faded to 0 stays transparent until another fade.
        /// The Completed handler detaches itself after its first run.
        /// </summary>
        private void FloatElement(UIElement elem, double from, double to, ushort totalDuration)
        {
            lock (elem)
            {
                DoubleAnimation opacity = new DoubleAnimation
                {
                    From = from,
                    To = to,
                    Duration = new TimeSpan(0, 0, 0, 0, totalDuration)
                };

                EventHandler handler = null;
                opacity.Completed += handler = (s, e) => { opacity.Completed -= handler; opacity = null; };
                elem.BeginAnimation(OpacityProperty, opacity);
            }
        }
    }
}
