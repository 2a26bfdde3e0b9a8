/*
 * Runs the message center's side window: the constructor reads the registry flags, pairs the
 * menus, news dots and pages in three arrays, parks the window off screen and subscribes to the
 * CommonVM, MessageVM, DocVM and ClipboardVM singletons before IPC monitoring starts. Each push is
 * queued through OnUI, so every view change happens on the UI thread. The layout lives in
 * layoutStatus, which SetLayout mirrors onto the three arrays and Menu_Click edits and sends back
 * to the service. Showing goes through StartUp and hiding through HideWnd, each reporting the
 * state as "1" or "0"; losing focus starts a 200 ms timer that hides the window. The phone page is
 * recomputed from four fields and CommonVM.PhoneStatus whenever one of them changes.
 */
using MessageCenterUI.Common;
using MessageCenterUI.Model;
using MessageCenterUI.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace MessageCenterUI
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑. The slide-out shell: it holds the message, phone, document and
    /// clipboard pages and the tools, hands every view-model event to the page that shows it, on
    /// the UI thread, and sends the window's state and the user's choices back.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Set by the document and clipboard pages once they have been loaded.
        /// </summary>
        public static bool isRecDocHasOpened = false;
        public static bool isRecClipboardHasOpened = false;
        /// <summary>
        /// Whether the guide cards of the recent documents and clipboard still wait to be
        /// confirmed. They show only while recording is on and the card was never confirmed.
        /// </summary>
        public static bool isShowRecDocRequired = false;
        public static bool isShowRecClipboardRequired = false;

        /// <summary>
        /// Delay in milliseconds before the close timer hides the window.
        /// </summary>
        private const int CLOSE_TIMER_INTERVAL = 200;
        /// <summary>
        /// A DispatcherTimer ticks on the UI thread, so CloseTimer_Tick can hide the window
        /// directly.
        /// </summary>
        private readonly DispatcherTimer closeTimer = new DispatcherTimer();

        /// <summary>
        /// Menus, their news dots and their pages, all in the order of UILayoutStatus.
        /// </summary>
        private RadioButton[] menus;
        private Ellipse[] menuDots;
        private UIElement[] pages;
        /// <summary>
        /// Starts empty and is replaced by InitToolsLayout and by each layout the service pushes;
        /// Menu_Click edits the object held here.
        /// </summary>
        private UILayoutStatus layoutStatus = new UILayoutStatus();

        /// <summary>
        /// The phone states that decide what the phone page shows.
        /// </summary>
        private bool notifyAbility = false;
        private bool phoneLocked = false;
        /// <summary>
        /// Starts true, so the login notice is not shown before an account status arrives.
        /// </summary>
        private bool accountLogin = true;
        /// <summary>
        /// Set in the constructor from the handoff switch query, then by sync and switch pushes.
        /// </summary>
        private bool multiDeviceSync;

        public MainWindow()
        {
            // Each guide flag needs recording on and the card unconfirmed; && skips the registry
            // read of the card when recording is off.
            isShowRecDocRequired = UICommonTools.GetAutoRecordDocValue() && UICommonTools.GetRecDocRequireRegValue();
            isShowRecClipboardRequired = UICommonTools.GetAutoRecordClipboardValue() && UICommonTools.GetRecClipboardRequireRegValue();
            // Multi-device sync counts as on only when the switch query returns SupportOpen.
            multiDeviceSync = (UICommonTools.PhoneSwitchStatusQuery() == ConstDefine.PHONE_HANDOFF_STATUS.SupportOpen);

            InitializeComponent();
            // The three arrays share one index per menu, in the order GetMenuStatus returns
            // (message, document, clipboard, computer message, phone message); SetLayout and
            // Menu_Click rely on that pairing.
            this.menus = new RadioButton[] { menuMessage, menuDoc, menuClipboard, menuComputerMessage, menuPhoneMessage };
            this.menuDots = new Ellipse[] { dotMessage, dotDoc, dotClipboard, dotComputerMessage, dotPhoneMessage };
            this.pages = new UIElement[] { groupTipsMessage, groupTipsDoc, groupTipsClipboard, computerTipsMessage, phoneNotifyStatus };

            // The window waits off screen until StartUp places it.
            this.Width = ConstDefine.WND_WIDTH;
            // Puts the left edge at the right end of the whole virtual screen, e.g. two 1920-pixel
            // monitors from 0 give Left 3840, so nothing shows before StartUp.
            this.Left = SystemParameters.VirtualScreenLeft + SystemParameters.VirtualScreenWidth;
            this.closeTimer.Interval = TimeSpan.FromMilliseconds(CLOSE_TIMER_INTERVAL);
            // The tick stops the timer and hides the window.
            this.closeTimer.Tick += CloseTimer_Tick;
            // The device tools bind to the connection states that CommonVM keeps.
            this.wrappanelTools.DataContext = CommonVM.GetInstance();
            // With notifyAbility still false this first pass sets the empty phone page.
            RefreshPhoneNotifyStatus();

            SubscribeViewModels();
            // Pushes are received only once every handler is attached.
            CommonVM.GetInstance().StartIPCMonitor();
        }

        /// <summary>
        /// Shows the tools that the start arguments allow, and the menus: with phone requests the
        /// computer's and the phone's messages, documents and clipboard; without them one message
        /// list. The first shown menu is chosen until the service syncs its layout.
        /// </summary>
        public void InitToolsLayout(bool phone, bool record, bool screenCast, bool multiScreen, bool padExt)
        {
            this.btnRecord.Visibility = ToVisibility(record);
            this.btnScreenCast.Visibility = ToVisibility(screenCast);
            // The phone tool needs both the start argument and the phone-connect check.
            this.btnPhone.Visibility = ToVisibility(multiScreen && UICommonTools.IsShowPhoneConnectUI());
            this.btnPadExtension.Visibility = ToVisibility(padExt);

            // The single message list and the four phone menus never show together: phone true
            // shows the four, false shows the one.
            this.menuMessage.Visibility = ToVisibility(!phone);
            this.menuComputerMessage.Visibility = ToVisibility(phone);
            this.menuPhoneMessage.Visibility = ToVisibility(phone);
            this.menuDoc.Visibility = ToVisibility(phone);
            this.menuClipboard.Visibility = ToVisibility(phone);

            // Marks one menu chosen on a fresh status, e.g. phone true chooses MenuComputerMessage
            // so computerTipsMessage is the page shown; SetLayout then makes it the window's
            // layoutStatus.
            UILayoutStatus status = new UILayoutStatus();
            (phone ? status.MenuComputerMessage : status.MenuMessage).IsChoose = true;
            SetLayout(status);
        }

        /// <summary>
        /// Slides the window in at the screen's edge, full height, and tells the service it is
        /// shown.
        /// </summary>
        public void StartUp()
        {
            // Stops any pending hide left from an earlier deactivation, so the window just shown
            // is not hidden at once.
            SetCloseTimer(false);
            Rect work_area = SystemParameters.WorkArea;
            this.Top = work_area.Top;
            this.Height = work_area.Height;
            // Right-to-left layouts dock at the left edge; otherwise the window is flush right,
            // e.g. a work area ending at 1920 gives Left 1920 - Width.
            this.Left = App.wnd_rtl_tag ? work_area.Left : work_area.Right - this.Width;
            this.Show();
            this.Activate();
            // The pages' animation tags are on only while the window shows; HideWnd turns them
            // off.
            SetEffectAnimationTag(true);
            // "1" tells the service the window is shown; HideWnd sends "0".
            CommonVM.GetInstance().SetUIReply(CommonVM.WND_UI_REPLY_EVENT.WND_UI_REPLY_EVENT_STATUS_CHANGE, "1");
            // Asks the service for performance data on every show.
            CommonTools.SendToolsReply(ConstDefine.TOOLS_REPLY_EVENT.TOOLS_REPLY_EVENT_PERFORMANCE_QUERY, "");
            CommonTools.DataReport(ConstDefine.DATA_REPORT_MAIN_UI_SHOW, "");
        }

        /// <summary>
        /// Starts or stops the timer that hides the window, as after losing focus.
        /// </summary>
        public void SetCloseTimer(bool start)
        {
            if (start)
            {
                this.closeTimer.Start();
            }
            else
            {
                this.closeTimer.Stop();
            }
        }

        /// <summary>
        /// Mirrors both this window and the mode-setting window, so the two read the same way.
        /// </summary>
        public void SetRTL()
        {
            this.FlowDirection = FlowDirection.RightToLeft;
            App.modeSetBlurWindow.FlowDirection = FlowDirection.RightToLeft;
        }

        /// <summary>
        /// IPC pushes arrive on the native library's threads, so every handler runs on the UI
        /// thread, in arrival order.
        /// </summary>
        private void OnUI(Action action)
        {
            // InvokeAsync queues the action and returns at once, so the pushing thread does not
            // wait for the UI.
            this.Dispatcher.InvokeAsync(action);
        }

        private void SubscribeViewModels()
        {
            CommonVM common_vm = CommonVM.GetInstance();
            // Each lambda captures its event argument and queues a closure that runs on the UI
            // thread.
            common_vm.WndStatusChangeEvent += wnd_status => OnUI(() => SetWndStatus(wnd_status));
            common_vm.OnRecvModeSettingEvent += () => OnUI(() => App.modeSetBlurWindow.ShowModeSetting());
            common_vm.OnRecvAudioPlayDeviceEvent += audio => OnUI(() => App.modeSetBlurWindow.SetAudioPlayDevice(audio.Device));
            common_vm.OnRecvChartDataEvent += message_chart => OnUI(() => RefreshChartMessage(message_chart));
            common_vm.OnRecvPerformanceStatusEvent += performance_status => OnUI(() => SetPerformanceStatus(performance_status));
            // IsFstState is true when nothing is recording.
            common_vm.OnRecvRecordStatusEvent += record_status => OnUI(() => this.btnRecord.IsFstState = !record_status.IsRecording);
            common_vm.OnRecvPhoneAuthorizeResultEvent += (result, ui_sync) => OnUI(() => SetAuthorizeStatus(result));
            common_vm.OnRecvDocSyncResultEvent += result => OnUI(() => this.groupTipsDoc.docSyncRetry.SetDocSyncStatus(result.Status));
            common_vm.OnRecvUILayoutStatusEvent += ui_status => OnUI(() => SetLayout(ui_status));
            common_vm.OnRecvPhoneDisconnectedEvent += () => OnUI(ClearPhoneSyncStatus);
            // A recording result recomputes the guide flag with the card's registry value, as the
            // constructor does.
            common_vm.OnRecvAutoRecordDocsResultEvent += is_open => OnUI(() => isShowRecDocRequired = is_open && UICommonTools.GetRecDocRequireRegValue());
            common_vm.OnRecvAutoRecordClipboardsResultEvent += is_open => OnUI(() => isShowRecClipboardRequired = is_open && UICommonTools.GetRecClipboardRequireRegValue());
            // RefreshPhoneNotifyStatus reads the connection state from CommonVM.PhoneStatus.
            common_vm.OnRecvPhoneStatusEvent += phone_status => OnUI(RefreshPhoneNotifyStatus);
            common_vm.OnRecvNotifyAbilityEvent += notify_ability => OnUI(() =>
            {
                this.notifyAbility = (notify_ability.NotifyAbility == ConstDefine.NOTIFY_ABILITY.Support);
                RefreshPhoneNotifyStatus();
            });
            common_vm.OnRecvMultiDeviceSyncEvent += multi_device_sync => OnUI(() =>
            {
                this.multiDeviceSync = multi_device_sync.MultiDeviceSync;
                RefreshPhoneNotifyStatus();
            });
            common_vm.OnRecvPhoneSwitchRefreshEvent += () => OnUI(() =>
            {
                // A switch refresh queries the switch again instead of taking a value from the
                // push.
                this.multiDeviceSync = (UICommonTools.PhoneSwitchStatusQuery() == ConstDefine.PHONE_HANDOFF_STATUS.SupportOpen);
                RefreshPhoneNotifyStatus();
            });
            common_vm.OnRecvAccountStatusEvent += account_status => OnUI(() =>
            {
                this.accountLogin = (account_status.UserAccountStatus == ConstDefine.USER_ACCOUNT_STATUS.Login);
                RefreshPhoneNotifyStatus();
            });
            common_vm.OnRecvPhoneLockedEvent += phone_locked => OnUI(() =>
            {
                this.phoneLocked = (phone_locked.PhoneLocked == ConstDefine.PHONE_LOCKED_STATUS.Locked);
                RefreshPhoneNotifyStatus();
            });

            MessageVM message_vm = MessageVM.GetInstance();
            message_vm.RefreshTipsEvent += message => OnUI(() => RefreshBaseTips(message));
            message_vm.RemoveTipsEvent += guid => OnUI(() => RemoveBaseTips(guid));
            message_vm.ClearTipsEvent += () => OnUI(ClearBaseTips);
            message_vm.RefreshPowerEvent += message_power => OnUI(() => RefreshPowerTips(message_power));
            message_vm.RefreshNewFuncEvent += new_func => OnUI(() => RefreshNewFunc(new_func));
            // A count of zero clears the text instead of showing "0".
            message_vm.UpdateMsgNumEvent += num => OnUI(() => this.txtMsgNum.Text = (num == 0) ? "" : num.ToString());

            DocVM doc_vm = DocVM.GetInstance();
            doc_vm.AddDocEvent += doc => OnUI(() => this.groupTipsDoc.AddDocItems(doc));
            // Documents are removed by their index in the list; an update moves the item.
            doc_vm.RemoveDocEvent += index => OnUI(() => this.groupTipsDoc.RemoveDocItem(index));
            doc_vm.UpdateDocEvent += doc => OnUI(() => this.groupTipsDoc.MoveDocItem(doc));
            doc_vm.ClearDocEvent += () => OnUI(this.groupTipsDoc.ClearDocItems);

            ClipboardVM clipboard_vm = ClipboardVM.GetInstance();
            clipboard_vm.AddClipboardEvent += clipboard => OnUI(() => this.groupTipsClipboard.AddClipboardItem(clipboard));
            clipboard_vm.RemoveClipboardEvent += key => OnUI(() => this.groupTipsClipboard.RemoveClipboardItem(key));
            clipboard_vm.ClearClipboardEvent += () => OnUI(this.groupTipsClipboard.ClearClipboardItems);
        }

        private void SetWndStatus(CommonVM.WND_STATUS wnd_status)
        {
            // Any other status is ignored.
            switch (wnd_status)
            {
                case CommonVM.WND_STATUS.WND_STATUS_SHOW:
                    StartUp();
                    break;
                case CommonVM.WND_STATUS.WND_STATUS_HIDE:
                    HideWnd();
                    break;
                case CommonVM.WND_STATUS.WND_STATUS_CLOSE:
                    // Ends the whole application, not just this window.
                    Application.Current.Shutdown();
                    break;
                default:
                    break;
            }
        }

        private void HideWnd()
        {
            // Hiding does not stop closeTimer; the tick stops it itself, and StartUp stops it
            // before the next show.
            this.Hide();
            SetEffectAnimationTag(false);
            CommonVM.GetInstance().SetUIReply(CommonVM.WND_UI_REPLY_EVENT.WND_UI_REPLY_EVENT_STATUS_CHANGE, "0");
        }

        private void SetEffectAnimationTag(bool status)
        {
            this.groupTipsMessage.SetEffectAnimationTag(status);
            this.computerTipsMessage.SetEffectAnimationTag(status);
            this.groupTipsDoc.SetEffectAnimationTag(status);
            this.groupTipsClipboard.SetEffectAnimationTag(status);
        }

        #region 消息
        // The computer's messages go to ComputerTipsMessage when the phone has its own page, and
        // to GroupTipsMessage otherwise, in step with the menus that InitToolsLayout shows.

        private void RefreshBaseTips(TipsBase message)
        {
            if (App.is_support_phone)
            {
                // The page is also told whether the window is currently visible.
                this.computerTipsMessage.RefreshBaseTips(message, this.IsVisible);
            }
            else
            {
                this.groupTipsMessage.RefreshBaseTips(message, this.IsVisible);
            }
        }

        private void RemoveBaseTips(string guid)
        {
            if (App.is_support_phone)
            {
                this.computerTipsMessage.RemoveBaseTips(guid);
            }
            else
            {
                this.groupTipsMessage.RemoveBaseTips(guid);
            }
        }

        private void ClearBaseTips()
        {
            if (App.is_support_phone)
            {
                this.computerTipsMessage.ClearBaseTips();
            }
            else
            {
                this.groupTipsMessage.ClearBaseTips();
            }
        }

        private void RefreshPowerTips(PowerMessage message_power)
        {
            if (App.is_support_phone)
            {
                this.computerTipsMessage.RefreshPowerTips(message_power);
            }
            else
            {
                this.groupTipsMessage.RefreshPowerTips(message_power);
            }
        }

        private void RefreshChartMessage(ChartMessage message_chart)
        {
            if (App.is_support_phone)
            {
                this.computerTipsMessage.RefreshChartMessage(message_chart);
            }
            else
            {
                this.groupTipsMessage.RefreshChartMessage(message_chart);
            }
        }

        private void SetPerformanceStatus(PerformanceStatusMessage performance_status)
        {
            if (App.is_support_phone)
            {
                this.computerTipsMessage.SetPerformanceStatus(performance_status);
            }
            else
            {
                this.groupTipsMessage.SetPerformanceStatus(performance_status);
            }
        }

        /// <summary>
        /// A notice already read is taken down; any other is shown.
        /// </summary>
        private void RefreshNewFunc(MessageNewFunc new_func)
        {
            if (App.is_support_phone)
            {
                if (new_func.IsRead)
                {
                    this.computerTipsMessage.RemoveNewFunc();
                }
                else
                {
                    this.computerTipsMessage.RefreshNewFunc(new_func);
                }
            }
            else
            {
                if (new_func.IsRead)
                {
                    this.groupTipsMessage.RemoveNewFunc();
                }
                else
                {
                    this.groupTipsMessage.RefreshNewFunc(new_func);
                }
            }
        }
        #endregion

        #region 手机
        private void SetAuthorizeStatus(PhoneAuthorizeResult result)
        {
            // Authorisation results of any other sync type change nothing.
            if (result.SyncType == ConstDefine.PHONE_AUTHORIZE_TYPE.PHONE_AUTHORIZE_TYPE_DOC)
            {
                this.groupTipsDoc.SetAuthorizeStatus(result.SyncStatus);
            }
            else if (result.SyncType == ConstDefine.PHONE_AUTHORIZE_TYPE.PHONE_AUTHORIZE_TYPE_CLIPBOARD)
            {
                this.groupTipsClipboard.SetAuthorizeStatus(result.SyncStatus);
            }
        }

        /// <summary>
        /// A phone that went away leaves no authorisation or sync notice behind.
        /// </summary>
        private void ClearPhoneSyncStatus()
        {
            this.groupTipsDoc.SetAuthorizeStatus(ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_NONE);
            this.groupTipsClipboard.SetAuthorizeStatus(ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_NONE);
            this.groupTipsDoc.docSyncRetry.SetDocSyncStatus(ConstDefine.DOC_SYNC_STATUS.DOC_SYNC_STATUS_NONE);
        }

        /// <summary>
        /// The phone page shows the first that holds: no notifications (the phone cannot send them
        /// or is not connected), a locked phone, no account, another account, multi-device sync
        /// turned off; otherwise no notifications.
        /// </summary>
        private void RefreshPhoneNotifyStatus()
        {
            // Example: connected with notification support, locked and logged out gives SHOW_LOCK,
            // since the lock is tested first; every check passing leaves SHOW_EMPTY.
            int show = ConstDefine.SHOW_EMPTY;
            if (this.notifyAbility && CommonVM.GetInstance().PhoneStatus == ConstDefine.PHONE_STATUS.Connected)
            {
                if (this.phoneLocked)
                {
                    show = ConstDefine.SHOW_LOCK;
                }
                else if (!this.accountLogin)
                {
                    show = ConstDefine.SHOW_LOGIN;
                }
                else if (UICommonTools.SameAccountQuery() == (int)ConstDefine.PairAccountInfoType.PairAccInfoDifferentAcc)
                {
                    show = ConstDefine.SHOW_DIFF_ACCOUNT;
                }
                else if (!this.multiDeviceSync)
                {
                    show = ConstDefine.SHOW_SYNC;
                }
            }
            this.phoneNotifyStatus.PhoneNotifyStatusShow = show;
        }
        #endregion

        #region 菜单
        private static UIMenuStatus[] GetMenuStatus(UILayoutStatus status)
        {
            // Must list the statuses in the order of menus, menuDots and pages.
            return new UIMenuStatus[] { status.MenuMessage, status.MenuDoc, status.MenuClipboard, status.MenuComputerMessage, status.MenuPhoneMessage };
        }

        private void SetLayout(UILayoutStatus status)
        {
            // Keeps the object itself, so a later Menu_Click edits this same status.
            this.layoutStatus = status;
            UIMenuStatus[] menu_status = GetMenuStatus(status);
            for (int i = 0; i < menu_status.Length; i++)
            {
                this.menus[i].IsChecked = menu_status[i].IsChoose;
                this.menuDots[i].Visibility = ToVisibility(menu_status[i].IsNew);
                this.pages[i].Visibility = ToVisibility(menu_status[i].IsChoose);
            }
        }

        /// <summary>
        /// The clicked menu becomes the only chosen one and loses its news dot; the service is told
        /// the new layout.
        /// </summary>
        private void Menu_Click(object sender, RoutedEventArgs e)
        {
            // sender must be one of the five menus; any other gives index -1.
            int index = Array.IndexOf(this.menus, sender);
            UIMenuStatus[] menu_status = GetMenuStatus(this.layoutStatus);
            for (int i = 0; i < menu_status.Length; i++)
            {
                // Example: clicking menuDoc gives index 1, so only MenuDoc stays chosen.
                menu_status[i].IsChoose = (i == index);
            }
            // Only the clicked menu loses its news dot; the others keep theirs.
            menu_status[index].IsNew = false;
            SetLayout(this.layoutStatus);
            // Sends the edited layout so the service keeps the choice.
            CommonVM.GetInstance().SendUILayoutSync(this.layoutStatus);
        }
        #endregion

        #region 工具
        private void BtnCalc_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            UICommonTools.OpenCalc();
        }

        private void BtnNotepad_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            UICommonTools.OpenNotepad();
        }

        /// <summary>
        /// The window hides first so that it stays out of the capture.
        /// </summary>
        private void BtnSnipper_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // HideWnd also reports the window as hidden before the snipping tool starts.
            HideWnd();
            UICommonTools.Snipper(UICommonTools.GetSnipperType());
        }

        private void BtnAdmin_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Starts an elevated command prompt.
            UICommonTools.RunAsAdmin("cmd.exe", "");
        }

        private void BtnRecord_Click(object sender, RoutedEventArgs e)
        {
            CommonTools.SendToolsReply(ConstDefine.TOOLS_REPLY_EVENT.TOOLS_REPLY_EVENT_RECORD_CLICK, "");
            CommonTools.DataReport(ConstDefine.DATA_REPORT_CLICK_RECORD, "");
        }

        private void BtnPhone_Click(object sender, RoutedEventArgs e)
        {
            CommonTools.DataReport(ConstDefine.DATA_REPORT_CLICK_PHONE, "");
            CommonTools.SendOpenHicenter("para /phone");
        }

        private void BtnPadExtension_Click(object sender, RoutedEventArgs e)
        {
            CommonTools.DataReport(ConstDefine.DATA_REPORT_CLICK_SCREEN_PAD, "");
            // The pad extension tool opens the mode-setting window.
            App.modeSetBlurWindow.ShowModeSetting();
        }
        #endregion

        private void CloseTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per start.
            this.closeTimer.Stop();
            HideWnd();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            // Getting focus back within 200 ms cancels the pending hide.
            SetCloseTimer(false);
        }

        private void Window_Deactivated(object sender, EventArgs e)
        {
            // Losing focus starts the delayed hide.
            SetCloseTimer(true);
        }

        private static Visibility ToVisibility(bool show)
        {
            return show ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
