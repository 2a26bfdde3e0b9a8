/*
 * Runs a gesture guide: a three-page introduction with previous and next buttons, plus full-screen
 * practice sessions for a wave gesture and a press gesture. Native callbacks put recognised
 * gesture values into a queue and the latest switch status into a field. One 33 ms DispatcherTimer
 * drives everything else, choosing by CurGuideType whether to run the wave or press state machine
 * or to step the frame animation of the main page or the popup. Each practice session shows three
 * topmost windows (media background, animation overlay, tips text), counts down by comparing
 * wall-clock time with StartTime, and waits for the expected gesture from the queue. It ends
 * through CloseWindows, which restores the gesture switch and then either returns to the main page
 * or shuts the app down. Start-up arguments can skip the main page and open a guide or the popup
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using OobePCManager.Model;
using System.Globalization;

namespace TOFGuideUI
{
    /// <summary>
    /// 该用户交互界面实现了TOF新手指引,主要功能包括:
    /// 1.左右挥动和特殊姿态使能;
    /// 2.简单的过程交互动画
    /// 3.动作感应对应结果;
    /// </summary>
    public partial class TOFGuildWindow : Window
    {
        // TOF动态库接口函数
        [DllImport("TOFHelper.dll", EntryPoint = "RegisterDetectGestCallback", CallingConvention = CallingConvention.Cdecl)]
        public static extern void RegisterDetectGestCallback(DetectGestCallBackHandler callBackFun);
        /// <summary>
        /// Both registration imports use Cdecl, matching the function-pointer delegate types
        /// declared below, and each receives a delegate that native code calls back later.
        /// </summary>
        [DllImport("TOFHelper.dll", EntryPoint = "RegisterGetGesSwiStatusCallback", CallingConvention = CallingConvention.Cdecl)]
        public static extern void RegisterGetGesSwiStatusCallback(GetGesSwiStatusCallBackHandler callBackFun);
        /// <summary>
        /// Turns the overall gesture feature on; its only caller is OnButtonSetupClick, which
        /// ignores the returned bool and then shuts the app down.
        /// </summary>
        [DllImport("TOFHelper.dll", EntryPoint = "SetTOFSwitchStatus")]
        public static extern bool SetTOFSwitchStatus(bool bStatus);
        /// <summary>
        /// The status getters return nothing here; the only switch status this class keeps is the
        /// value the GetGesSwiStatus callback writes into CurGestSwiStatus.
        /// </summary>
        [DllImport("TOFHelper.dll", EntryPoint = "GetTOFLRSwitchStatus")]
        public static extern void GetTOFLRSwitchStatus();
        [DllImport("TOFHelper.dll", EntryPoint = "GetTOFTapSwitchStatus")]
        public static extern void GetTOFTapSwitchStatus();
        [DllImport("TOFHelper.dll", EntryPoint = "GetTOFDTapSwitchStatus")]
        public static extern void GetTOFDTapSwitchStatus();
        /// <summary>
        /// Per-gesture switches: a guide turns the LR or tap switch on when it starts, and
        /// CloseWindows turns the same one off again when CurGestSwiStatus is 0. No caller here
        /// checks the returned bool.
        /// </summary>
        [DllImport("TOFHelper.dll", EntryPoint = "SetTOFLRSwitchStatus")]
        public static extern bool SetTOFLRSwitchStatus(bool bStatus);
        [DllImport("TOFHelper.dll", EntryPoint = "SetTOFTapSwitchStatus")]
        public static extern bool SetTOFTapSwitchStatus(bool bStatus);
        [DllImport("TOFHelper.dll", EntryPoint = "SetTOFDTapSwitchStatus")]
        public static extern bool SetTOFDTapSwitchStatus(bool bStatus);
        /// <summary>
        /// Called with true when a practice step starts listening, just before the gesture queue is
        /// cleared, and with false on every CloseWindows call.
        /// </summary>
        [DllImport("TOFHelper.dll", EntryPoint = "EnterStudyMode")]
        public static extern bool EnterStudyMode(bool bStatus);

        /// <summary>
        /// At 33 ms per tick the timer fires about 30 times a second; every animation frame and
        /// every countdown check advances only on these ticks.
        /// </summary>
        private const int TimerPeriod = 33;                     // 定时器周期ms
        /// <summary>
        /// Width limit, in the units MeasureTextWidthYaHei returns, for a main-page subtitle at
        /// font size 16; SpliteStringByWidth breaks a wider subtitle into SmallTitle1 and
        /// SmallTitle3.
        /// </summary>
        const int MainDialogMaxTittleWidth = 856;               // 多语言版本时装7图小dialog的显示宽度
        /// <summary>
        /// Text width the tips window fits without widening; the base window width of 434 is this
        /// value plus the 82 that DisplayFullScreenTips subtracts for the title and text boxes.
        /// </summary>
        const int FullScreenTipsTextWidth = 352;                // 装5图TIP提示中文本宽度
        /// <summary>
        /// Cap on widening: past this width the tips window grows by at most 752 - 352 = 400 and
        /// gains a second line of height instead.
        /// </summary>
        const int MaxFullScreenTipsTextWidth = 752;             // 特装窗口中文本最宽数
        /// <summary>
        /// DisplayFullScreenTips adds the extra width plus 1 to this base and keeps the window
        /// centred on x = 1030.
        /// </summary>
        const int FullScreenTipsWindowWidth = 434;              // 基本的装窗口宽度

        /// <summary>
        /// Signature native code uses to report one recognised gesture; the value is compared with
        /// GestureValue, where 0 is none, 1 a left wave, 2 a right wave and 3 a press.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void DetectGestCallBackHandler(ushort gestValue);
        /// <summary>
        /// Signature for the switch status report; the value goes straight into CurGestSwiStatus.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void GetGesSwiStatusCallBackHandler(ushort gestSwiStatus);

        // 窗口相关
        PopUpWindow PopUpWindowObject;
        /// <summary>
        /// Holds exactly three pages once the constructor has run, in the order wave, press,
        /// introduce, so a PageEnum value doubles as an index here and in SetWindowContent.
        /// </summary>
        List<WindowContent> pageContentlist = new List<WindowContent>();
        /// <summary>
        /// Tips, image and media windows together form the full-screen practice view; they are
        /// created once and only shown or hidden afterwards.
        /// </summary>
        TipsWindow TipsWindowObject;
        ImageWindow ImageWindowObject;
        MediaPlayWindow MediaPlayWindowObject;

        // 逻辑相关定时器
        DispatcherTimer GuideLogicTimer;
        /// <summary>
        /// Held in fields rather than locals so the delegates passed to native code stay reachable
        /// by the garbage collector for the life of the window.
        /// </summary>
        DetectGestCallBackHandler DetectGestFun = null;
        GetGesSwiStatusCallBackHandler GetGesSwiStatusFun = null;

        // 动态变换管理
        int CurPageIndex = 0;                                   // 当前窗口值
        /// <summary>
        /// Step of the running practice session; only WaveGuideLogic uses Step5 and Step6.
        /// </summary>
        GuideStep CurGuideStep = GuideStep.None;                // 当前步骤
        /// <summary>
        /// Selects what each timer tick does: None does nothing, Main animates the main page, PopUp
        /// animates the popup, and Wave and Press run the practice state machines.
        /// </summary>
        GuideType CurGuideType = GuideType.None;                // 当前窗口类型
        /// <summary>
        /// Millisecond timestamp (DateTime ticks divided by 10,000) taken when the current timed
        /// step began; each step measures elapsed time against it.
        /// </summary>
        long StartTime = 0;
        /// <summary>
        /// Filled by the native gesture callback and drained one value per tick by GetGestValue;
        /// practice steps clear it just before they start listening.
        /// </summary>
        Queue GestValueQueue;                                   // 手势待识别队列

        /// <summary>
        /// Written only by the GetGesSwiStatus callback. CloseWindows turns the practised gesture
        /// off again only when this is 0, so with the initial 1 and no report the switch stays on.
        /// </summary>
        ushort CurGestSwiStatus = 1;                            // 0-手势关闭，1-手势已打开
        /// <summary>
        /// Compared with "wave", "press" and "popup" at start-up, and with "wave", "press" and
        /// "doubletap" in CloseWindows to decide whether closing a guide ends the app.
        /// </summary>
        string Args = "";                                       // 命令行参数
        /// <summary>
        /// Only the value "ZH-CN" changes the layout, in SetExtSmallTitle.
        /// </summary>
        string LocaleName = "EN-US";                            // 系统地区

        //动画参数
        int AnimPicIndex;
        /// <summary>
        /// Frame cycle for CoreImage on the main page: frames run from start to end index
        /// inclusive, each loaded from a pack URI built from the prefix, the index and ".png".
        /// </summary>
        int AnimPicStartIndex;
        int AnimPicEndIndex;
        string AnimPicPrefixString;

        /// <summary>
        /// 户界面实现管理逻辑
        /// </summary>
        public TOFGuildWindow()
        {
            // 初始化部件元素
            InitializeComponent();

            // 界面背景设定
            ImageBrush backgroundbrush = new ImageBrush();
            // Stretch.Fill scales the background to the window size without keeping its aspect
            // ratio.
            backgroundbrush.ImageSource = new BitmapImage(new Uri("pack://application:,,,/image/bg1_@2x.png"));
            backgroundbrush.Stretch = Stretch.Fill;
            this.Background = backgroundbrush;

            // 获取系统参数
            if (App.Current.Properties["Args"] != null)
            {
                // A missing property leaves the field at its default: empty arguments or "EN-US".
                Args = App.Current.Properties["Args"].ToString();
            }
            if (App.Current.Properties["LocaleName"] != null)
            {
                LocaleName = App.Current.Properties["LocaleName"].ToString();
            }

            // 设定界面数据
            InitWavePageData();
            InitPressPageData();
            InitIntroducePageData();
            SetWindowContent(pageContentlist, CurPageIndex);

            // 注册手势和特殊姿态使能开关回调
            DetectGestFun = new DetectGestCallBackHandler(GestDetected);
            GetGesSwiStatusFun = new GetGesSwiStatusCallBackHandler(GetGesSwiStatus);
            RegisterDetectGestCallback(DetectGestFun);
            RegisterGetGesSwiStatusCallback(GetGesSwiStatusFun);

            // 初始化动效弹窗
            ImageWindowObject = new ImageWindow();
            ImageWindowObject.Width = SystemParameters.PrimaryScreenWidth;
            ImageWindowObject.Height = SystemParameters.PrimaryScreenHeight;
            ImageWindowObject.Topmost = true;
            ImageWindowObject.OnCloseButtonClicked = CloseWindows;
            ImageWindowObject.OnSpaceBarClicked = SpaceBarClicked;
            // The progress bar's bottom margin scales with screen height at 105 of 960 units, e.g.
            // 1080 × 105 / 960 = 118.125 on a 1080-high screen.
            double ProgressMarginBottom = SystemParameters.PrimaryScreenHeight * 105/960;
            ImageWindowObject.VideoProgress.Margin = new Thickness(0, 0, 0, ProgressMarginBottom); ;

            // 初始化提示窗口
            PopUpWindowObject = new PopUpWindow();
            // The popup reports its choice through PopUpClicked: true opens the main window, false
            // exits.
            PopUpWindowObject.OnButtonClicked = PopUpClicked;

            // 初始化文字窗口
            MediaPlayWindowObject = new MediaPlayWindow();
            // The media window and all four of its guide images span the primary screen; the wave
            // guide slides GuideImage1 and GuideImage2 across it by changing their margins.
            MediaPlayWindowObject.Width = SystemParameters.PrimaryScreenWidth;
            MediaPlayWindowObject.Height = SystemParameters.PrimaryScreenHeight;
            MediaPlayWindowObject.Topmost = true;

            MediaPlayWindowObject.GuideImage1.Width = SystemParameters.PrimaryScreenWidth;
            MediaPlayWindowObject.GuideImage1.Height = SystemParameters.PrimaryScreenHeight;
            MediaPlayWindowObject.GuideImage2.Width = SystemParameters.PrimaryScreenWidth;
            MediaPlayWindowObject.GuideImage2.Height = SystemParameters.PrimaryScreenHeight;
            MediaPlayWindowObject.GuideImage3.Width = SystemParameters.PrimaryScreenWidth;
            MediaPlayWindowObject.GuideImage3.Height = SystemParameters.PrimaryScreenHeight;
            MediaPlayWindowObject.GuideImage4.Width = SystemParameters.PrimaryScreenWidth;
            MediaPlayWindowObject.GuideImage4.Height = SystemParameters.PrimaryScreenHeight;

            MediaPlayWindowObject.MediaPlayer.Width = SystemParameters.PrimaryScreenWidth;
            MediaPlayWindowObject.MediaPlayer.Height = SystemParameters.PrimaryScreenHeight;
            // Close and space bar on the full-screen windows all route to the same two handlers,
            // so closing any one of them ends the whole practice view.
            MediaPlayWindowObject.OnCloseButtonClicked = CloseWindows;
            MediaPlayWindowObject.OnSpaceBarClicked = SpaceBarClicked;
            // Activation of the media window moves focus across the full-screen windows through
            // WindowActivated.
            MediaPlayWindowObject.OnWindowActivated = WindowActivated;

            // 初始化指引提示窗
            TipsWindowObject = new TipsWindow();
            // 在1920*1080屏幕左右文本框全显位置1030位置
            TipsWindowObject.Left = 1030 - FullScreenTipsWindowWidth / 2;
            TipsWindowObject.Topmost = true;
            TipsWindowObject.OnCloseButtonClicked = CloseWindows;
            TipsWindowObject.OnSpaceBarClicked = SpaceBarClicked;

            // 使用统一的定时器来做交互动画演示，民用版本统一采用33.3ms间隔（30fps）
            // 指引中各窗口调用方法SetAnimPicture，对对应窗口设定播放图片的张数，和总的毫秒数
            GuideLogicTimer = new DispatcherTimer();
            // A single timer runs for the window's lifetime and GuideStepTimer decides on each
            // tick what to advance; step timing comes from wall-clock differences, not from
            // counting ticks, so a late tick does not stretch a countdown.
            GuideLogicTimer.Tick += new EventHandler(GuideStepTimer);
            // A TimeSpan tick is 100 ns, so 33 × 10,000 = 330,000 ticks is 33 ms.
            GuideLogicTimer.Interval = new TimeSpan(TimerPeriod * 10000);
            GuideLogicTimer.Start();

            // 初始化队列，用于保存应用层Gsensor对手势进行识别的结果
            GestValueQueue = new Queue();

            // 正文动效播放参数
            SetAnimPicture(1, 106, "image/guide_wave/center window_slide_");

            // 提示弹窗动效
            PopUpWindowObject.SetAnimPicture(1, 106, "image/popup_wave/side window_slide_");

            // 如果启动带命令行参数，直接进入全图指引
            if ((Args == "wave") || (Args == "press") || (Args == "popup"))
            {
                // Direct starts hide the main window first; the wave and press starters set
                // CurGuideType themselves, while the popup path sets it here so the timer animates
                // the popup.
                Hide();
                if (Args == "wave")
                {
                    StartWaveGuide ();
                }
                else if (Args == "press")
                {
                    StartPressGuide ();
                }
                else if (Args == "popup")
                {
                    CurGuideType = GuideType.PopUp;
                    PopUpWindowObject.Show();
                }
            }
            else
            {
                // Any other argument, including none, lands on the main page with its animation
                // running.
                CurGuideType = GuideType.Main;
            }
        }

        /// <summary>
        /// GestDetected
        /// </summary>
        /// <param name="gestValue"></param>
        private void GestDetected(ushort gestValue)
        {
            // Runs when native code reports a gesture; it only queues the value, which a later
            // timer tick consumes.
            GestValueQueue.Enqueue(gestValue);
        }

        /// <summary>
        /// GetGesSwiStatus
        /// </summary>
        /// <param name="gestSwiStatus"></param>
        private void GetGesSwiStatus(ushort gestSwiStatus)
        {
            // Overwrites the previous report, so CloseWindows sees only the most recent status.
            CurGestSwiStatus = gestSwiStatus;
        }

        /// <summary>
        /// GetGestValue
        /// </summary>
        /// <returns></returns>
        private ushort GetGestValue()
        {
            // 0 stands for no gesture and equals GestureValue.None, so an empty queue never
            // satisfies a step's check. Each call removes one value, so a value that is not the
            // awaited gesture is discarded, e.g. a right wave dequeued during the left-wave step.
            ushort gestValue = 0;
            if (GestValueQueue.Count > 0)
            {
                gestValue = (ushort)GestValueQueue.Dequeue();
            }
            return gestValue;
        }

        /// <summary>
        /// InitWavePageData
        /// </summary>
        private void InitWavePageData()
        {
            // FindResource throws when a key is missing, so each page's strings must exist in the
            // resources. The wave and press pages show animation frames instead of their list
            // image; only the introduce page displays imageList[0].
            string bigTitle = (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_WAVE") as string;
            string smallTitle = (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_WAVE_TIP") as string;
            List<string> imageList = new List<string>();
            imageList.Add(@"pack://application:,,,/image/img_wave380_@2x.png");
            WindowContent content = new WindowContent(bigTitle, smallTitle, imageList);
            pageContentlist.Add(content);
        }

        /// <summary>
        /// InitPressPageData
        /// </summary>
        private void InitPressPageData()
        {
            // Same layout as the wave page; this entry becomes index 1, PagePress.
            string bigTitle = (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_PRESS") as string;
            string smallTitle = (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_PRESS_TIP") as string;
            List<string> imageList = new List<string>();
            imageList.Add(@"pack://application:,,,/image/img_press380_@2x.png");
            WindowContent content = new WindowContent(bigTitle, smallTitle, imageList);
            pageContentlist.Add(content);
        }

        /// <summary>
        /// InitIntroducePageData
        /// </summary>
        private void InitIntroducePageData()
        {
            // Becomes index 2, PageIntroduce, the only page whose list image SetWindowContent
            // shows directly.
            string bigTitle = (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_REMIND") as string;
            string smallTitle = (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_REMIND_TIP1") as string;
            List<string> imageList = new List<string>();
            imageList.Add(@"pack://application:,,,/image/img_tip_hand380_@2x.png");
            WindowContent content = new WindowContent(bigTitle, smallTitle, imageList);
            pageContentlist.Add(content);
        }

        // 额外小文本提示首尾页中小的文字提示后面一个小图标
        private void SetExtSmallTitle()
        {
            // Only the introduce page (index 2) gets the extra marker. Other locales show
            // HandImage2, while ZH-CN shows HandImage1 plus a second tip line in SmallTitle2,
            // which is emptied and hidden on other pages. It reads CurPageIndex, not the index
            // given to SetWindowContent; these match because every caller passes CurPageIndex.
            if (LocaleName != "ZH-CN")
            {
                if (CurPageIndex == 2)
                    HandImage2.Visibility = Visibility.Visible;
                else
                    HandImage2.Visibility = Visibility.Hidden;
            }
            else
            {
                if (CurPageIndex == 2)
                {
                    SmallTitle2.Text = (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_REMIND_TIP2") as string;
                    HandImage1.Visibility = Visibility.Visible;
                    SmallTitle2.Visibility = Visibility.Visible;
                }
                else
                {
                    SmallTitle2.Text = "";
                    HandImage1.Visibility = Visibility.Hidden;
                    SmallTitle2.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// SetWindowContent
        /// </summary>
        /// <param name="pageContentlist"></param>
        /// <param name="index"></param>
        private void SetWindowContent(List<WindowContent> pageContentlist, int index)
        {
            // Indices outside 0..2 leave the page unchanged.
            if (index < 0 || index > 2)
                return;

            BigTitle.Text = pageContentlist[index].bigTitle;
            // Both parts start empty, so a subtitle that fits on one line also clears SmallTitle3.
            string part1 = "";
            string part2 = "";
            SpliteStringByWidth(pageContentlist[index].smallTitle, ref part1, ref part2);
            SmallTitle1.Text = part1;
            SmallTitle3.Text = part2;

            // Each case highlights one of the three dots, sets the trial button caption and
            // restarts the content of CoreImage: the wave page loops frames 1 to 106, the press
            // page frames 1 to 66, and the introduce page shows a static image because the timer
            // does not animate CoreImage there.
            switch (index)
            {
                case (int)PageEnum.PageWave:
                    {
                        FirstPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_selected_@2x.png"));
                        SecondPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                        ThirdPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                        TrialButton.Content = (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_WAVE");
                        CoreImage.Margin = new Thickness(0, 32, 0, 36);
                        SetExtSmallTitle();
                        SetAnimPicture(1, 106, "image/guide_wave/center window_slide_");
                        break;
                    }

                case (int)PageEnum.PagePress:
                    {
                        FirstPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                        SecondPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_selected_@2x.png"));
                        ThirdPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                        TrialButton.Content = (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_PRESS");
                        CoreImage.Margin = new Thickness(0, 32, 0, 36);
                        SetExtSmallTitle();
                        SetAnimPicture(1, 66, "image/guide_press/center window_press_");
                        break;
                    }

                case (int)PageEnum.PageIntroduce:
                    {
                        FirstPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                        SecondPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_disabled_@2x.png"));
                        ThirdPoint.Source = new BitmapImage(new Uri(@"pack://application:,,,/image/ic_point_selected_@2x.png"));
                        // The trial button gets a caption here even though OnButtonNextClick hides
                        // it on this page.
                        TrialButton.Content = (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_REMIND");
                        CoreImage.Margin = new Thickness(0, 32, 0, 36);
                        SetExtSmallTitle();
                        CoreImage.Source = new BitmapImage(new Uri(pageContentlist[index].imageList[0]));
                        break;
                    }

                default:
                    break;
            }
        }

        /// <summary>
        /// OnButtonNextClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnButtonNextClick(object sender, RoutedEventArgs e)
        {
            // 索引值检验
            if (CurPageIndex == (int)PageEnum.PageIntroduce)
                return;

            // Reached only from pages 0 and 1, so there is always a page to go back to.
            ButtonPre.Visibility = Visibility.Visible;      // 显示[上一步]按钮
            CurPageIndex++;                                 // 显示下一页

            SetWindowContent(pageContentlist, CurPageIndex);

            // 如果为最后页，高亮新手装去设置
            if (CurPageIndex == (int)PageEnum.PageIntroduce)
            {
                // The last page swaps the next and trial buttons for the setup button;
                // OnButtonPreClick reverses this when the user leaves it.
                ButtonNext.Visibility = Visibility.Hidden;
                TrialButton.Visibility = Visibility.Hidden;
                ButtonSetup.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 用户点击上一屏按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnButtonPreClick(object sender, RoutedEventArgs e)
        {
            // 索引值检验
            if (CurPageIndex == (int)PageEnum.PageWave)
                return;

            //上一页设置
            CurPageIndex--;
            SetWindowContent(pageContentlist, CurPageIndex);

            // 修正按钮显示
            if (CurPageIndex == (int)PageEnum.PageWave)
            {
                // The first page has no previous page, so the button hides; going back from
                // introduce to press restores next and trial and hides setup.
                ButtonPre.Visibility = Visibility.Hidden;
            }
            else if (CurPageIndex == (int)PageEnum.PagePress)
            {
                ButtonNext.Visibility = Visibility.Visible;
                TrialButton.Visibility = Visibility.Visible;
                ButtonSetup.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// OnButtonSetupClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnButtonSetupClick(object sender, RoutedEventArgs e)
        {
            // Enables the feature and exits at once without going through CloseWindows, so no
            // gesture switch is reset on this path.
            SetTOFSwitchStatus(true);
            ExitApp();
        }

        /// <summary>
        /// MeasureTextWidthYaHei
        /// </summary>
        /// <param name="text"></param>
        /// <param name="fontSize"></param>
        /// <param name="bold"></param>
        /// <returns></returns>
        private int MeasureTextWidthYaHei(string text, double fontSize, bool bold = false)
        {
            // The bold face is chosen through the font family name here, not through a FontWeight.
            string fontStyle = "Microsoft YaHei";
            if (bold)
            {
                fontStyle = "Microsoft YaHei Bold";
            }
            // The culture is read directly from the application-wide LocaleName property, not from
            // this window's LocaleName field.
            var formatted = new FormattedText(
                text,
                CultureInfo.GetCultureInfo(App.Current.Properties["LocaleName"].ToString()),
                FlowDirection.LeftToRight,
                new Typeface(fontStyle),
                fontSize, Brushes.Black);

            // Adding 0.5 before truncating rounds the positive width to the nearest unit: 855.5
            // becomes 856 and 855.4 becomes 855. Trailing spaces count toward the width.
            return (int)(formatted.WidthIncludingTrailingWhitespace + 0.5);
        }

        /// <summary>
        /// 按照不同语言的字符串宽度，将字符串切分为2段，只有[副]1个小字符串的切分到part1
        /// </summary>
        /// <param name="text"></param>
        /// <param name="part1"></param>
        /// <param name="part2"></param>
        private void SpliteStringByWidth(string text, ref string part1, ref string part2)
        {
            // The search starts at character 50, so whenever the text is too wide it must be at
            // least 50 characters long for the Substring calls below.
            int strEnd = 50;
            int tmp = strEnd;
            // 不切分
            if (MeasureTextWidthYaHei(text, 16) < MainDialogMaxTittleWidth)
            {
                // Fits on one line: part1 takes the whole text and part2 keeps the caller's value.
                part1 = text;
                return;
            }
            else
            {
                // 判断是否是字母词汇
                if (text.Substring(strEnd).Contains(" "))
                {
                    // 从50字符位置开始找到切分点
                    while (MeasureTextWidthYaHei(text.Substring(0, tmp), 16) < MainDialogMaxTittleWidth)
                    {
                        // Each pass extends the prefix to just after the next space. After the
                        // first space, the loop stops before a space whose prefix would reach the
                        // width limit, or when no spaces are left.
                        strEnd = text.IndexOf(' ', strEnd);
                        if (strEnd < 0)
                        {
                            break;
                        }
                        if (tmp > 50 && MeasureTextWidthYaHei(text.Substring(0, strEnd), 16) >= MainDialogMaxTittleWidth)
                        {
                            break;
                        }
                        strEnd++;
                        tmp = strEnd;
                    }
                    // tmp sits just past the space that ends the last accepted word, so tmp - 1
                    // drops that space. Example: spaces at 60 and 75 with the prefix up to 75 too
                    // wide: the first pass accepts 60 and sets tmp to 61, the second stops at 75,
                    // so part1 is characters 0 to 59 and part2 starts at 61.
                    part1 = text.Substring(0, tmp - 1);
                }
                else
                {
                    // Adds one character per pass until the prefix reaches the limit. The whole
                    // text is at least that wide, so tmp never passes its length; part1 is the
                    // shortest prefix at or over 856, and part2 may be empty.
                    while (MeasureTextWidthYaHei(text.Substring(0, tmp), 16) < MainDialogMaxTittleWidth)
                    {
                        tmp++;
                    }
                    part1 = text.Substring(0, tmp);
                }
            }
            // Both splitting branches leave tmp at the first character of the second line.
            part2 = text.Substring(tmp);
        }

        /// <summary>
        /// DisplayFullScreenTips
        /// </summary>
        /// <param name="title"></param>
        /// <param name="detail"></param>
        private void DisplayFullScreenTips(string title, string detail)
        {
            //检查文本和现在一致，则直接退出，不走多语言排版算法
            if (TipsWindowObject.TipsTitle.Text == title && TipsWindowObject.TipsText.Text == detail)
                return;

            int tipsTitleWidth = MeasureTextWidthYaHei(title, TipsWindowObject.TipsTitle.FontSize, true);
            int tipsTextWidth = MeasureTextWidthYaHei(detail, TipsWindowObject.TipsText.FontSize);
            int addHeight1 = 0, addHeight2 = 0;
            int addWidth = 0;
            // 中文标题宽度初始值87，最大32号加粗汉字最大11个 330+24=352
            // 中文文字宽度初始值92，最大16号最高6行，最大14个汉字 330+20=350
            int maxWidth = tipsTitleWidth;

            if (tipsTextWidth > maxWidth)
            {
                maxWidth = tipsTextWidth;
            }
            // Example: title 300 and text 500 give maxWidth 500 and addWidth 148, so Width = 434 +
            // 148 + 1 = 583, the title and text boxes are 501 wide, and Left = 1030 - 291.5 =
            // 738.5.
            if (maxWidth > FullScreenTipsTextWidth)
            {
                addWidth = maxWidth - FullScreenTipsTextWidth;
                // Beyond 752 the extra width stays capped at 400, and each line that is still too
                // wide gets one more line of height: 24 for the title, 19 for the text.
                if (maxWidth > MaxFullScreenTipsTextWidth)
                {
                    // 根据控件宽度调整总窗口和子窗口宽度
                    addWidth = MaxFullScreenTipsTextWidth - FullScreenTipsTextWidth;
                    if (tipsTitleWidth > MaxFullScreenTipsTextWidth)
                    {
                        addHeight1 = 24;
                    }
                    if (tipsTextWidth > MaxFullScreenTipsTextWidth)
                    {
                        addHeight2 = 19;
                    }
                }
            }

            // 显示
            TipsWindowObject.TipsTitle.Text = title;
            TipsWindowObject.TipsText.Text = detail;

            // Every size comes from the base sizes plus the extra amounts, so the border stays 34
            // narrower than the window and both text boxes 82 narrower.
            TipsWindowObject.Width = FullScreenTipsWindowWidth + addWidth + 1;
            TipsWindowObject.Height = 138 + addHeight1 + addHeight2;
            TipsWindowObject.MainBorder.Height = 104 + addHeight1 + addHeight2;
            TipsWindowObject.MainBorder.Width = TipsWindowObject.Width - 34;

            TipsWindowObject.TipsTitle.Width = TipsWindowObject.Width - 82;
            TipsWindowObject.TipsTitle.Height = 24 + addHeight1;

            TipsWindowObject.TipsText.Width = TipsWindowObject.Width - 82;
            TipsWindowObject.TipsText.Height = 19 + addHeight2;

            // Recentres the window on x = 1030 after its width has changed.
            TipsWindowObject.Left = (1030 - TipsWindowObject.Width / 2);

        }

        /// <summary>
        /// StartFullScreenGuide
        /// </summary>
        /// <param name="type"></param>
        private void StartFullScreenGuide(int type)
        {
            // type is the main page index: 0 starts the wave guide, 1 the press guide, and the
            // introduce page (2) starts nothing.
            if (type == 0)
            {
                StartWaveGuide();
            }
            else if (type == 1)
            {
                StartPressGuide();
            }
        }

        /// <summary>
        /// ClearScreenObjects
        /// </summary>
        private void ClearScreenObjects()
        {
            // Hides every content layer of the two full-screen windows, so the next guide starts
            // with only what its starter makes visible; CloseWindows calls this when returning to
            // the main page.
            MediaPlayWindowObject.MediaPlayer.Visibility = Visibility.Hidden;
            MediaPlayWindowObject.GuideImage1.Visibility = Visibility.Hidden;
            MediaPlayWindowObject.GuideImage2.Visibility = Visibility.Hidden;
            MediaPlayWindowObject.GuideImage3.Visibility = Visibility.Hidden;
            MediaPlayWindowObject.GuideImage4.Visibility = Visibility.Hidden;
            ImageWindowObject.VideoProgress.Visibility = Visibility.Hidden;
            ImageWindowObject.GuideImage.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// StartWaveGuide
        /// </summary>
        private void StartWaveGuide()
        {
            // 开启左右挥动手势
            // The status is read before switching on, so CloseWindows can restore an off state.
            GetTOFLRSwitchStatus();
            SetTOFLRSwitchStatus(true);

            // 开始时钟同步
            CurGuideType = GuideType.Wave;
            // Step1 and a fresh StartTime make WaveGuideLogic begin its countdown on the next
            // tick.
            CurGuideStep = GuideStep.Step1;
            StartTime = DateTime.Now.Ticks / 10000;

            //  1. 初始化桌面背景
            MediaPlayWindowObject.GuideImage1.Margin = new Thickness(0, 0, 0, 0);
            MediaPlayWindowObject.GuideImage2.Margin = new Thickness(1440, 0, 0, 0);
            MediaPlayWindowObject.GuideImage1.Visibility = Visibility.Visible;

            // 2. 动态调整文本窗口位置高度
            TipsWindowObject.Top = SystemParameters.PrimaryScreenHeight * 70 / 960;

            // 3. 初始化动态调整图片
            ImageWindowObject.SensorImage.Margin = new Thickness(970, 0, 350, 0);
            ImageWindowObject.SensorText.Height = 26;
            ImageWindowObject.SensorText.Visibility = Visibility.Visible;
            ImageWindowObject.ArrowImage.Margin = new Thickness(1022, 71, 402, 0);
            // In the wave guide the practice animation covers the full 1440 × 960 area.
            ImageWindowObject.GuideImage.Width = 1440;
            ImageWindowObject.GuideImage.Height = 960;
            ImageWindowObject.GuideImage.Margin = new Thickness(0, 0, 0, 0);

            // 4. 显示图片，文案
            MediaPlayWindowObject.Show();
            TipsWindowObject.Show();
            ImageWindowObject.Show();
        }

        /// <summary>
        /// StartPressGuide
        /// </summary>
        private void StartPressGuide()
        {
            // 开启轻按手势
            GetTOFTapSwitchStatus();
            // The tap switch is read and then enabled before the press session starts; when the
            // session closes, CloseWindows touches only this switch.
            SetTOFTapSwitchStatus(true);

            // 开始时钟同步
            CurGuideType = GuideType.Press;
            CurGuideStep = GuideStep.Step1;
            StartTime = DateTime.Now.Ticks / 10000;

            // 1. 显示动效视频
            MediaPlayWindowObject.MediaPlayer.Visibility = Visibility.Visible;
            // Relative URI for the media element; the progress code at the end of PressGuideLogic
            // makes the video loop.
            MediaPlayWindowObject.MediaPlayer.Source = new Uri(@"res/press_gesture.mp4", UriKind.Relative);
            MediaPlayWindowObject.MediaPlayer.Play();

            // 2. 初始化文本窗口位置高度
            TipsWindowObject.Top = SystemParameters.PrimaryScreenHeight * 70 / 960;

            // 3. 初始化动态调整图片默认位置
            ImageWindowObject.SensorImage.Margin = new Thickness(970, 0, 350, 0);
            ImageWindowObject.SensorText.Height = 26;
            ImageWindowObject.SensorText.Visibility = Visibility.Visible;
            ImageWindowObject.ArrowImage.Margin = new Thickness(1022, 71, 402, 0);

            // 4. 调整播放动效控制图片大小和位移
            ImageWindowObject.GuideImage.Width = 600;
            ImageWindowObject.GuideImage.Height = 600;
            ImageWindowObject.GuideImage.Margin = new Thickness(730, 146, 110, 214);

            // 5. 进度条
            ImageWindowObject.VideoProgress.Value = 0;
            ImageWindowObject.VideoProgress.Visibility = Visibility.Visible;

            // 4. 显示图片，文本
            MediaPlayWindowObject.Show();
            TipsWindowObject.Show();
            ImageWindowObject.Show();
        }

        /// <summary>
        /// 设定动画图像信息
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="prefixString"></param>
        public void SetAnimPicture(int startIndex, int endIndex, string prefixString)
        {
            // The range is inclusive. Example: start 1, end 106 and prefix
            // "image/guide_wave/center window_slide_" show frame 1 from "center
            // window_slide_1.png" at once, and the cycle returns to 1 after frame 106.
            AnimPicStartIndex = startIndex;
            AnimPicEndIndex = endIndex;
            AnimPicIndex = AnimPicStartIndex;
            AnimPicPrefixString = prefixString;
            CoreImage.Source = new BitmapImage(new Uri(@"pack://application:,,,/" + AnimPicPrefixString + AnimPicIndex.ToString() + @".png"));
        }

        /// <summary>
        /// ReloadAnimPicture
        /// </summary>
        public void ReloadAnimPicture()
        {
            // Advances one frame per call and wraps from the end frame to the start, so frames 1
            // to 106 run as 105, 106, 1, 2; a new bitmap is built from the pack URI each time.
            if (AnimPicIndex == AnimPicEndIndex)
                AnimPicIndex = AnimPicStartIndex;
            else
                AnimPicIndex++;

            CoreImage.Source = new BitmapImage(new Uri(@"pack://application:,,,/" + AnimPicPrefixString + AnimPicIndex.ToString() + @".png"));
        }

        /// <summary>
        /// GuideStepTimer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GuideStepTimer(object sender, EventArgs e)
        {
            // Exactly one branch runs per tick. On the introduce page the main image stays static,
            // and with CurGuideType None nothing happens.
            if (CurGuideType == GuideType.Wave)
            {
                WaveGuideLogic();
            }
            else if (CurGuideType == GuideType.Press)
            {
                PressGuideLogic();
            }
            else if (CurGuideType == GuideType.Main && CurPageIndex != (int)PageEnum.PageIntroduce)
            {
                ReloadAnimPicture();
            }
            else if (CurGuideType == GuideType.PopUp)
            {
                PopUpWindowObject.ReloadAnimPicture();
            }
        }

        /// <summary>
        /// WaveGuideLogic
        /// </summary>
        private void WaveGuideLogic()
        {
            // Step1: five one-second countdown messages, a 350 ms lift of the sensor marker, arrow
            // and tips window, then the switch to listening. A tick that lands exactly on 5000 ms
            // matches no branch, and the next tick carries on.
            if (CurGuideStep == GuideStep.Step1)
            {
                // 0-5000：准备5秒倒计时
                long currentTime = DateTime.Now.Ticks / 10000 - StartTime;
                // 0-1000
                if (currentTime < 1000)
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_GET_READY"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_LWAVE_READY5"));
                }
                // 1000-2000
                if ((currentTime >= 1000) && (currentTime < 2000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_GET_READY"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_LWAVE_READY4"));
                }
                // 2000-3000
                if ((currentTime >= 2000) && (currentTime < 3000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_GET_READY"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_LWAVE_READY3"));
                }
                // 3000-4000
                if ((currentTime >= 3000) && (currentTime < 4000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_GET_READY"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_LWAVE_READY2"));
                }
                // 4000-5000
                if ((currentTime >= 4000) && (currentTime < 5000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_GET_READY"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_LWAVE_READY1"));
                }
                // 5000以后:倒计时结束，进入实际操作阶段
                if (currentTime > 5000)
                {
                    // 5000-5350：文本框和动画区域随着时间上移45
                    if ((currentTime > 5000) && (currentTime < 5350))
                    {
                        // percent runs over 300 ms and is clamped, so from 5300 to 5350 ms
                        // everything holds its end position. Example: at 5150 ms percent is 0.5,
                        // giving sensor top -4, text height 13, arrow top 48.5 and tips top
                        // 47.5/960 of the screen height.
                        double percent = (currentTime - 5000) / 300D;
                        if (percent > 1)
                            percent = 1;

                        ImageWindowObject.SensorImage.Margin = new Thickness(970, -8 * percent, 350, 0);
                        ImageWindowObject.SensorText.Height = 26 * (1 - percent);
                        ImageWindowObject.ArrowImage.Margin = new Thickness(1022, 71 - 45 * percent, 402, 0);
                        TipsWindowObject.Top = SystemParameters.PrimaryScreenHeight * (70 - 45 * percent) / 960;
                    }
                    else
                    {
                        // From 5350 ms this branch runs only once, because it moves the guide to
                        // Step2.
                        DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_LWAVE_GUIDE"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_NEXT_PAGE"));
                        ImageWindowObject.SetAnimPicture(1, 64, "image/practice_slide_left/practice_slide_left_");
                        ImageWindowObject.GuideImage.Visibility = Visibility.Visible;

                        // 过渡到下一个阶段
                        ImageWindowObject.SensorText.Height = 0;
                        // Clearing the queue after study mode is enabled drops gestures made
                        // during the countdown, so only waves made after the prompt count.
                        CurGuideStep = GuideStep.Step2;

                        // 开启特征数据流
                        EnterStudyMode(true);

                        // 清空数据队列
                        GestValueQueue.Clear();
                    }
                }
            }

            // 用户进行指引动作
            else if (CurGuideStep == GuideStep.Step2)
            {
                // Listening: the practice animation advances one frame per tick and one queued
                // gesture is examined; a left wave hides the animation, starts the slide to the
                // second image and restarts the clock.
                ImageWindowObject.ReloadAnimPicture();

                if (GetGestValue() == (int)GestureValue.LeftWave)
                {
                    MediaPlayWindowObject.GuideImage2.Visibility = Visibility.Visible;
                    ImageWindowObject.GuideImage.Visibility = Visibility.Hidden;
                    CurGuideStep = GuideStep.Step3;
                    StartTime = DateTime.Now.Ticks / 10000;
                }
            }

            // 用户左挥动以后
            else if (CurGuideStep == GuideStep.Step3)
            {
                // 1.切成第二幅图时间
                long currentTime = DateTime.Now.Ticks / 10000 - StartTime;
                // The slide lasts 1000 ms, and percent is clamped so a tick between 1000 and 1050
                // ms places the images at their end positions before the branch below runs.
                // Example: at 500 ms GuideImage1 sits at -720 and GuideImage2 at 720.
                if (currentTime < 1050)
                {
                    double percent = currentTime / 1000D;
                    if (percent > 1)
                        percent = 1;
                    // 图片2遮盖图片1
                    MediaPlayWindowObject.GuideImage1.Margin = new Thickness(percent * 1440 * -1, 0, 0, 0);
                    MediaPlayWindowObject.GuideImage2.Margin = new Thickness((1 - percent) * 1440, 0, 0, 0);
                }
                else
                {
                    // READY3 is shown on entering Step4 and covers its first second; Step4 changes
                    // the message at 1000 and 2000 ms.
                    MediaPlayWindowObject.GuideImage1.Visibility = Visibility.Hidden;
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_SUCCESS"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_RWAVE_READY3"));

                    // 过渡到下一阶段
                    CurGuideStep = GuideStep.Step4;
                    StartTime = DateTime.Now.Ticks / 10000;
                }
            }
            else if (CurGuideStep == GuideStep.Step4)
            {
                // 用户切换第2幅图时间,3秒倒计时
                long currentTime = DateTime.Now.Ticks / 10000 - StartTime;
                // At exactly 3000 ms no branch matches. The next tick shows the right-wave prompt,
                // starts the 59-frame animation and clears the queue before Step5 listens.
                if ((currentTime >= 1000) && (currentTime < 2000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_SUCCESS"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_RWAVE_READY2"));
                }
                if ((currentTime >= 2000) && (currentTime < 3000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_SUCCESS"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_RWAVE_READY1"));
                }
                else if (currentTime > 3000)
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_RWAVE_GUIDE"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_PREVIOUS_PAGE"));
                    ImageWindowObject.SetAnimPicture(1, 59, "image/practice_slide_right/practice_slide_right_");
                    ImageWindowObject.GuideImage.Visibility = Visibility.Visible;

                    // 下一阶段，清空数据队列，等待用户右挥手指
                    CurGuideStep = GuideStep.Step5;
                    GestValueQueue.Clear();
                }
            }
            else if (CurGuideStep == GuideStep.Step5)
            {
                // Same listening pattern as Step2, this time waiting for a right wave;
                // GuideImage1, hidden after the first slide, becomes visible again and Step6
                // slides it back in.
                ImageWindowObject.ReloadAnimPicture();

                if (GetGestValue() == (int)GestureValue.RightWave)
                {
                    MediaPlayWindowObject.GuideImage1.Visibility = Visibility.Visible;
                    ImageWindowObject.GuideImage.Visibility = Visibility.Hidden;
                    CurGuideStep = GuideStep.Step6;
                    StartTime = DateTime.Now.Ticks / 10000;
                }
            }
            else if (CurGuideStep == GuideStep.Step6)
            {
                //1.切回第1幅图时间
                long currentTime = DateTime.Now.Ticks / 10000 - StartTime;
                // Mirror of Step3: at 500 ms GuideImage2 is at 720 and GuideImage1 at -720, and at
                // full percent GuideImage1 is back at 0 and GuideImage2 at 1440.
                if (currentTime < 1050)
                {
                    double percent = currentTime / 1000D;
                    if (percent > 1)
                        percent = 1;
                    // 图片1遮盖图片2
                    MediaPlayWindowObject.GuideImage2.Margin = new Thickness(percent * 1440, 0, 0, 0);
                    MediaPlayWindowObject.GuideImage1.Margin = new Thickness((1 - percent) * 1440 * -1, 0, 0, 0);
                }
                else
                {
                    MediaPlayWindowObject.GuideImage2.Visibility = Visibility.Hidden;
                    // EXIT3 opens the three-second exit countdown that End continues.
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_COMPLETED"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_EXIT3"));
                    CurGuideStep = GuideStep.End;
                    StartTime = DateTime.Now.Ticks / 10000;
                }
            }
            else if (CurGuideStep == GuideStep.End)
            {
                // 1000-3000：文案功能正常，XXX秒后将自动退出
                long currentTime = DateTime.Now.Ticks / 10000 - StartTime;
                // After 3000 ms the guide closes itself; pressing the space bar before then
                // restarts it through SpaceBarClicked.
                if ((currentTime >= 1000) && (currentTime < 2000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_COMPLETED"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_EXIT2"));
                }
                if ((currentTime >= 2000) && (currentTime < 3000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_COMPLETED"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_EXIT1"));
                }
                else if (currentTime > 3000)
                {
                    CloseWindows();
                }
            }
        }

        /// <summary>
        /// PressGuideLogic
        /// </summary>
        private void PressGuideLogic()
        {
            // The press countdown uses the wave texts for its first two seconds and press texts
            // for the last three; the lift animation and the switch to listening match the wave
            // guide.
            if (CurGuideStep == GuideStep.Step1)
            {
                // 0-1000-2000-3000-4000-5000
                long currentTime = DateTime.Now.Ticks / 10000 - StartTime;
                // 5秒倒计时0-1000
                if (currentTime < 1000)
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_GET_READY"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_LWAVE_READY5"));
                }
                if ((currentTime >= 1000) && (currentTime < 2000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_GET_READY"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_LWAVE_READY4"));
                }
                else if ((currentTime >= 2000) && (currentTime < 3000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_GET_READY"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_PRESS_READY3"));
                }
                else if ((currentTime >= 3000) && (currentTime < 4000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_GET_READY"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_PRESS_READY2"));
                }
                else if ((currentTime >= 4000) && (currentTime < 5000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_GET_READY"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_PRESS_READY1"));
                }

                // 倒计时结束，文字上移，动画显示
                else if (currentTime > 5000)
                {
                    // 5000-5350间隔，文案上移，静态提示上移和透明度变化
                    if ((currentTime > 5000) && (currentTime < 5350))
                    {
                        double percent = (currentTime - 5000) / 300D;
                        if (percent > 1)
                            percent = 1;

                        ImageWindowObject.SensorImage.Margin = new Thickness(970, -8 * percent, 350, 0);
                        ImageWindowObject.SensorText.Height = 26 * (1 - percent);
                        ImageWindowObject.ArrowImage.Margin = new Thickness(1022, 71 - 45 * percent, 402, 0);
                        TipsWindowObject.Top = SystemParameters.PrimaryScreenHeight*(70 - 45 * percent) / 960;
                    }
                    else
                    {
                        // Listening for the first press starts here, with the 65-frame press
                        // animation, study mode on and an emptied queue.
                        DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_VIDEO_PAUSE"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_PRESS_GUIDE"));
                        ImageWindowObject.SetAnimPicture(1, 65, "image/practice_press/practice_press_");
                        ImageWindowObject.GuideImage.Visibility = Visibility.Visible;

                        ImageWindowObject.SensorText.Height = 0;
                        CurGuideStep = GuideStep.Step2;

                        // 开启特征数据流
                        EnterStudyMode(true);

                        // 清空数据队列，等待用户轻按手势
                        GestValueQueue.Clear();
                    }
                }
            }

            // 用户进行指引动作
            else if (CurGuideStep == GuideStep.Step2)
            {
                ImageWindowObject.ReloadAnimPicture();

                // A press pauses the video, shows the success countdown and hides the animation;
                // any other dequeued value is dropped.
                if (GetGestValue() == (int)GestureValue.Press)
                {
                    // 视频暂停，动效隐藏
                    MediaPlayWindowObject.MediaPlayer.Pause();
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_SUCCESS"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_PRESS_AGAIN3"));
                    ImageWindowObject.GuideImage.Visibility = Visibility.Hidden;

                    // 文案停留显示3S
                    CurGuideStep = GuideStep.Step3;
                    StartTime = DateTime.Now.Ticks / 10000;
                }
            }

            else if (CurGuideStep == GuideStep.Step3)
            {
                // A three-second countdown like the wave guide's Step4, followed by the prompt for
                // a second press and another cleared queue.
                long currentTime = DateTime.Now.Ticks / 10000 - StartTime;
                if ((currentTime >= 1000) && (currentTime < 2000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_SUCCESS"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_PRESS_AGAIN2"));
                }
                else if ((currentTime >= 2000) && (currentTime < 3000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_SUCCESS"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_TRY_PRESS_AGAIN1"));
                }
                else if (currentTime > 3000)
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_VIDEO_START"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_PRESS_GUIDE"));
                    ImageWindowObject.SetAnimPicture(1, 65, "image/practice_press/practice_press_");
                    ImageWindowObject.GuideImage.Visibility = Visibility.Visible;

                    // 下一阶段，清空数据队列，等待用户轻按手势
                    CurGuideStep = GuideStep.Step4;
                    GestValueQueue.Clear();
                }
            }
            else if (CurGuideStep == GuideStep.Step4)
            {
                ImageWindowObject.ReloadAnimPicture();

                // The second press resumes the video and starts the exit countdown in End.
                if (GetGestValue() == (int)GestureValue.Press)
                {
                    // 视频开始播放，动效隐藏
                    MediaPlayWindowObject.MediaPlayer.Play();
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_COMPLETED"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_EXIT3"));
                    ImageWindowObject.GuideImage.Visibility = Visibility.Hidden;

                    // 文案停留显示3S
                    CurGuideStep = GuideStep.End;
                    StartTime = DateTime.Now.Ticks / 10000;
                }
            }

            else if (CurGuideStep == GuideStep.End)
            {
                // 1000-3000：文案功能正常，XXX秒后将自动退出
                long currentTime = DateTime.Now.Ticks / 10000 - StartTime;
                // Same exit countdown as the wave guide; the guide closes itself after 3000 ms.
                if ((currentTime >= 1000) && (currentTime < 2000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_COMPLETED"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_EXIT2"));
                }
                else if ((currentTime >= 2000) && (currentTime < 3000))
                {
                    DisplayFullScreenTips((string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_COMPLETED"), (string)this.FindResource("IDS_PCMANAGER_GENERAL_TOFGUIDE_EXIT1"));
                }
                else if (currentTime > 3000)
                {
                    CloseWindows();
                }
            }


            // Runs on every press tick whatever the step. The duration is unknown until the media
            // has opened, so the bar is left alone until then. Example: 3 s into a 12 s video sets
            // the bar to 3 × 100 / 12 = 25.
            if (MediaPlayWindowObject.MediaPlayer.NaturalDuration.HasTimeSpan)
            {
                if (MediaPlayWindowObject.MediaPlayer.NaturalDuration.TimeSpan.TotalSeconds > 0)
                {
                    if (MediaPlayWindowObject.MediaPlayer.Position.TotalSeconds > 0)
                    {
                        ImageWindowObject.VideoProgress.Value = MediaPlayWindowObject.MediaPlayer.Position.TotalSeconds * 100 / MediaPlayWindowObject.MediaPlayer.NaturalDuration.TimeSpan.TotalSeconds;

                        // 进度条显示进度，如果播放完毕，重新开始播放播放
                        if (MediaPlayWindowObject.MediaPlayer.Position.TotalSeconds == MediaPlayWindowObject.MediaPlayer.NaturalDuration.TimeSpan.TotalSeconds)
                        {
                            // 重头播放
                            ImageWindowObject.VideoProgress.Value = 0;
                            // Stop followed by Play restarts the video from the beginning once the
                            // position equals the duration exactly.
                            MediaPlayWindowObject.MediaPlayer.Stop();
                            MediaPlayWindowObject.MediaPlayer.Play();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// WindowActivated
        /// </summary>
        private void WindowActivated()
        {
            // Asks each full-screen window for focus in turn, ending with the tips window.
            MediaPlayWindowObject.Focus();
            ImageWindowObject.Focus();
            TipsWindowObject.Focus();
        }

        /// <summary>
        /// SpaceBarClicked
        /// </summary>
        private void SpaceBarClicked()
        {
            // The space bar acts only after a guide has finished (End step) and restarts the same
            // guide from Step1; during practice it is ignored.
            if (CurGuideStep == GuideStep.End)
            {
                if (CurGuideType == GuideType.Wave)
                {
                    StartWaveGuide();
                }
                else if (CurGuideType == GuideType.Press)
                {
                    StartPressGuide();
                }
            }
        }

        /// <summary>
        /// OnClickTrial
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickTrial(object sender, RoutedEventArgs e)
        {
            // The current page index picks the guide: the wave page starts the wave guide and the
            // press page the press guide.
            StartFullScreenGuide(CurPageIndex);
        }

        /// <summary>
        /// OnClickClose
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickClose(object sender, RoutedEventArgs e)
        {
            // Closing from the main window ends the whole application.
            ExitApp();
        }

        /// <summary>
        /// Window_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // 便于调试以及防止用户通过Alt+f4退出TOF新手指引
            if ((e.KeyStates == Keyboard.GetKeyStates(Key.LeftAlt)) || (e.KeyStates == Keyboard.GetKeyStates(Key.RightAlt)))
            {
                // When the key-state comparisons match, the whole application shuts down through
                // ExitApp instead of only this window closing.
                if (e.KeyStates == Keyboard.GetKeyStates(Key.F4))
                {
                    ExitApp();
                }
            }
         }

        /// <summary>
        /// PopUpClicked
        /// </summary>
        /// <param name="bStart"></param>
        private void PopUpClicked(bool bStart)
        {
            if (bStart)
            {
                // Starting hides the popup and switches the timer from the popup's animation to
                // the main page's animation.
                PopUpWindowObject.Hide();
                Show();
                CurGuideType = GuideType.Main;
            }
            else
            {
                ExitApp();
            }
        }

        /// <summary>
        /// CloseWindows
        /// </summary>
        /// <param name="exitFlag"></param>
        private void CloseWindows(bool exitFlag = false)
        {
            // Only the switch that matches the active guide is touched, and only when the last
            // reported status was 0; the press guide also stops its video.
            if (CurGuideType == GuideType.Wave)
            {
                // 左右挥动使能关闭
                if (CurGestSwiStatus == 0)
                {
                    SetTOFLRSwitchStatus(false);
                }
            }
            else if (CurGuideType == GuideType.Press)
            {
                MediaPlayWindowObject.MediaPlayer.Stop();

                // 特殊姿态使能关闭
                if (CurGestSwiStatus == 0)
                {
                    SetTOFTapSwitchStatus(false);
                }
            }

            // Study mode is turned off on every close, whichever guide was running.
            EnterStudyMode(false);

            // Sessions launched directly by argument, or closes that pass exitFlag, end the
            // application. Otherwise the full-screen windows hide and the main page resumes its
            // animation; CurGuideStep stays End, but with CurGuideType Main the space bar no
            // longer restarts anything.
            if (Args == "wave" || Args == "press" || Args == "doubletap" || exitFlag)
            {
                ExitApp();
            }
            else
            {
                ClearScreenObjects();
                CurGuideType = GuideType.Main;
                MediaPlayWindowObject.Hide();
                TipsWindowObject.Hide();
                ImageWindowObject.Hide();
            }
        }

        /// <summary>
        /// ExitApp
        /// </summary>
        private void ExitApp()
        {
            // Ends with exit code 0. Callers other than CloseWindows reach this point without
            // resetting the gesture switches or study mode.
            App.Current.Shutdown(0);
        }

        // 滑动窗口命名说明
        enum GuideStep { None, Step1, Step2, Step3, Step4, Step5, Step6, End };
        // 窗口命名说明
        enum PageEnum { PageWave, PagePress, PageIntroduce };
        // 弹窗类型
        enum GuideType { None, Main, PopUp, Wave, Press };
        // Gsensor特征枚举
        enum GestureValue { None, LeftWave, RightWave, Press, };
   }
}
