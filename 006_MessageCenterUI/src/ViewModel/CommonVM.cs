/*
 * Lazily created singleton that sits between the IPCHelper singleton and the WPF UI. Its private
 * constructor subscribes to IPCHelper's events, and most handlers re-raise the data as CommonVM's
 * own events. Some handlers do more. They cache phone, pad, authorization and doc-sync state,
 * raise a disconnect event when the phone leaves Connected, clear the doc-sync status unless the
 * phone and doc authorization allow it, and ask DocVM to start a doc sync. The screen-cast, phone
 * and pad handlers also update the three child view models on the UI thread. Going the other way,
 * SetUIReply and SendUILayoutSync turn UI actions into CommonTools calls, and StartIPCMonitor
 * starts the IPCHelper monitor; reaching it needs GetInstance, so the subscriptions are already in
 * place.
 */
using MessageCenterUI.Common;
using MessageCenterUI.Model;
using System.Windows;
using Microsoft.Win32;

namespace MessageCenterUI.ViewModel
{
    /// <summary>
    /// Shared view model reached only through GetInstance, because the constructor is private.
    /// </summary>
    class CommonVM
    {
        /// <summary>
        /// Values carried by WndStatusChangeEvent: SHOW and CLOSE come from IPC window messages,
        /// HIDE comes from SetUIReply.
        /// </summary>
        public enum WND_STATUS
        {
            WND_STATUS_SHOW = 0,
            WND_STATUS_HIDE,
            WND_STATUS_CLOSE
        }

        /// <summary>
        /// Actions the UI passes to SetUIReply; each one maps to a single outgoing call or local
        /// event there.
        /// </summary>
        public enum WND_UI_REPLY_EVENT
        {
            WND_UI_REPLY_EVENT_STATUS_CHANGE = 0, /// 当前键鼠窗口是否显示
            WND_UI_REPLY_EVENT_WND_HIDE, /// 隐藏UI
            WND_UI_REPLY_EVENT_DOC_AUTHORZIE_REQUIRE, /// 授权
            WND_UI_REPLY_EVENT_CLIPBOARD_AUTHORIZE_REQUIRE, /// 授权
            WND_UI_REPLY_EVENT_PERFORMANCE_SET, /// 性能设置通知
        }

        /// <summary>
        /// Raised by the IPC show and close handlers and by SetUIReply's hide case, so listeners
        /// cannot tell which side asked.
        /// </summary>
        public delegate void WndStatusChangeEventHandler(WND_STATUS wnd_status);
        public event WndStatusChangeEventHandler WndStatusChangeEvent;

        public delegate void ModeSettingEventHandler();
        public event ModeSettingEventHandler OnRecvModeSettingEvent;

        public delegate void OnRecvChartDataEventHandler(ChartMessage message_chart);
        public event OnRecvChartDataEventHandler OnRecvChartDataEvent;

        public delegate void OnRecvPhoneStatusEventHandler(PhoneStatusMessage phone_status);
        public event OnRecvPhoneStatusEventHandler OnRecvPhoneStatusEvent;

        public delegate void OnRecvPadStatusEventHandler(PadStatusMessage padStatus);
        public event OnRecvPadStatusEventHandler OnRecvPadStatusEvent;

        public delegate void OnRecvAudioPlayDeviceEventHandler(AudioPlayDeviceMessage AudioPlayDevice);
        public event OnRecvAudioPlayDeviceEventHandler OnRecvAudioPlayDeviceEvent;

        public delegate void OnRecvRecordStatusEventHandler(RecordStatusMessage record_status);
        public event OnRecvRecordStatusEventHandler OnRecvRecordStatusEvent;

        /// <summary>
        /// ui_sync is true when the result comes from the combined UI authorize sync, and false
        /// when it comes from a single authorization result message.
        /// </summary>
        public delegate void OnRecvPhoneAuthorizeResultEventHandler(PhoneAuthorizeResult result, bool ui_sync);
        public event OnRecvPhoneAuthorizeResultEventHandler OnRecvPhoneAuthorizeResultEvent;

        public delegate void OnRecvAutoRecordDocsResultEventHandler(bool isOpen);
        public event OnRecvAutoRecordDocsResultEventHandler OnRecvAutoRecordDocsResultEvent;

        public delegate void OnRecvAutoRecorClipboardsResultEventHandler(bool isOpen);
        public event OnRecvAutoRecorClipboardsResultEventHandler OnRecvAutoRecordClipboardsResultEvent;

        public delegate void OnRecvDocSyncResultEventHandler(DocSyncResult result);
        public event OnRecvDocSyncResultEventHandler OnRecvDocSyncResultEvent;

        public delegate void OnRecvUILayoutStatusEventHandler(UILayoutStatus ui_status);
        public event OnRecvUILayoutStatusEventHandler OnRecvUILayoutStatusEvent;

        /// <summary>
        /// Raised with no data, and only when the cached phone status was Connected and a new
        /// status message reports anything else.
        /// </summary>
        public delegate void OnRecvPhoneDisconnectedEventHandler();
        public event OnRecvPhoneDisconnectedEventHandler OnRecvPhoneDisconnectedEvent;

        public delegate void OnRecvPerformanceStatusEventHandler(PerformanceStatusMessage performance_status);
        public event OnRecvPerformanceStatusEventHandler OnRecvPerformanceStatusEvent;

        //跨设备拖拽修改设备名称
        public delegate void OnRecvDeviceNameChangeHandler(DeviceNameMessage deviceId);
        public event OnRecvDeviceNameChangeHandler OnRecvDeviceNameChange;

        public delegate void OnRecvNotifyAbilityEventHandler(NotifyAbilityMessage notify_ability);
        public event OnRecvNotifyAbilityEventHandler OnRecvNotifyAbilityEvent;

        public delegate void OnRecvMultiDeviceSyncEventHandler(MultiDeviceSyncMessage multi_device_sync);
        public event OnRecvMultiDeviceSyncEventHandler OnRecvMultiDeviceSyncEvent;

        public delegate void OnRecvPhoneClickEnableEventHandler(PhoneClickEnableMessage phone_click_enable_sync);
        public event OnRecvPhoneClickEnableEventHandler OnRecvPhoneClickEnableEvent;

        /// <summary>
        /// Despite its parameter name, the handler receives the account status message forwarded
        /// from IPCHelper.
        /// </summary>
        public delegate void OnRecvAccountStatusEventHandler(AccountStatusMessage phone_click_enable_sync);
        public event OnRecvAccountStatusEventHandler OnRecvAccountStatusEvent;

        public delegate void OnRecvPhoneSwitchRefreshEventHandler();
        public event OnRecvPhoneSwitchRefreshEventHandler OnRecvPhoneSwitchRefreshEvent;

        public delegate void OnRecvPhoneLockedEventHandler(PhoneLockedMessage phone_locked);
        public event OnRecvPhoneLockedEventHandler OnRecvPhoneLockedEvent;

        /// <summary>
        /// Singleton slot filled on the first GetInstance call.
        /// </summary>
        private static CommonVM instance;

        /// <summary>
        /// Cached states written by the IPC handlers and read by the doc-sync checks; the first
        /// four start at their enum's zero value.
        /// </summary>
        ConstDefine.DOC_SYNC_STATUS docSyncStatus;
        ConstDefine.PHONE_AUTHORIZE_STATUS docAuthorize;
        ConstDefine.PHONE_AUTHORIZE_STATUS clipboardAuthorize;
        ConstDefine.PHONE_STATUS phoneStatus;
        /// <summary>
        /// The pad starts as DISCONNECTED until the first pad status message arrives.
        /// </summary>
        ConstDefine.PadStatus padStatus = ConstDefine.PadStatus.DISCONNECTED;

        /// <summary>
        /// Child view models created with false and an empty string, then updated by the
        /// screen-cast, phone and pad handlers. If a setter replaces one with null, those handlers
        /// return early and stop updating it.
        /// </summary>
        private ScreenCastViewModel screenCastVm = new ScreenCastViewModel(false, "");
        private PhoneConnectViewModel phoneConnectVm = new PhoneConnectViewModel(false, "");
        private PadExtensionViewModel padExtensionVm = new PadExtensionViewModel(false, "");

        /// <summary>
        /// Plain get/set wrappers with no change notification; handlers assign through them so that
        /// external callers and handlers see the same value.
        /// </summary>
        public ConstDefine.DOC_SYNC_STATUS DocSyncStatus
        {
            get
            {
                return this.docSyncStatus;
            }
            set
            {
                docSyncStatus = value;
            }
        }

        public ConstDefine.PHONE_AUTHORIZE_STATUS DocAuthorize
        {
            get
            {
                return this.docAuthorize;
            }
            set
            {
                docAuthorize = value;
            }
        }

        public ConstDefine.PHONE_AUTHORIZE_STATUS ClipboardAuthorize
        {
            get
            {
                return this.clipboardAuthorize;
            }
            set
            {
                clipboardAuthorize = value;
            }
        }

        public ConstDefine.PHONE_STATUS PhoneStatus
        {
            get
            {
                return this.phoneStatus;
            }
            set
            {
                phoneStatus = value;
            }
        }

        public ConstDefine.PadStatus PadStatus
        {
            get
            {
                return this.padStatus;
            }
            set
            {
                padStatus = value;
            }
        }

        public PadExtensionViewModel PadExtensionVm
        {
            get
            {
                return this.padExtensionVm;
            }
            set
            {
                this.padExtensionVm = value;
            }
        }

        public ScreenCastViewModel ScreenCastVm
        {
            get
            {
                return this.screenCastVm;
            }
            set
            {
                this.screenCastVm = value;
            }
        }

        public PhoneConnectViewModel PhoneConnectVm
        {
            get
            {
                return this.phoneConnectVm;
            }
            set
            {
                this.phoneConnectVm = value;
            }
        }

        /// <summary>
        /// Wires 23 IPCHelper events to private handlers; because only GetInstance calls this, the
        /// wiring happens once per created instance.
        /// </summary>
        private CommonVM()
        {
            IPCHelper.GetInstance().OnRecvModeSettingEvent += CommonVM_OnRecvModeSettingEvent;
            IPCHelper.GetInstance().OnRecvWndShowEvent += CommonVM_OnRecvWndShowEvent;
            IPCHelper.GetInstance().OnRecvWndCloseEvent += CommonVM_OnRecvWndCloseEvent;
            IPCHelper.GetInstance().OnRecvDeviceNameChange += CommonVM_OnRecvDeviceNameChange;
            IPCHelper.GetInstance().OnRecvChartMessageEvent += CommonVM_OnRecvChartMessageEvent;
            IPCHelper.GetInstance().OnRecvPhoneStatusEvent += CommonVM_OnRecvPhoneStatusEvent;
            IPCHelper.GetInstance().OnRecvScreenCastStatusEvent += CommonVM_OnRecvScreenCastStatusEvent;
            IPCHelper.GetInstance().OnRecvPadStatusEvent += CommonVM_OnRecvPadStatusEvent;
            IPCHelper.GetInstance().OnRecvAudioPlayDeviceEvent += CommonVM_OnRecvAudioPlayDeviceEvent;
            IPCHelper.GetInstance().OnRecvRecordStatusEvent += CommonVM_OnRecvRecordStatusEvent;
            IPCHelper.GetInstance().OnRecvPhoneAuthorizeResultEvent += CommonVM_OnRecvPhoneAuthorizeResultEvent;
            IPCHelper.GetInstance().OnRecvAutoRecordDocsResultEvent += CommonVM_OnRecvAutoRecordDocsResultEvent;
            IPCHelper.GetInstance().OnRecvAutoRecordClipboardsResultEvent += CommonVM_OnRecvAutoRecordClipboardsResultEvent;
            IPCHelper.GetInstance().OnRecvDocSyncResultEvent += CommonVM_OnRecvDocSyncResultEvent;
            IPCHelper.GetInstance().OnRecvUIAuthorizeSyncEvent += CommonVM_OnRecvUIAuthorizeSyncEvent;
            IPCHelper.GetInstance().OnRecvUILayoutStatusEvent += CommonVM_OnRecvUILayoutStatusEvent;
            IPCHelper.GetInstance().OnRecvPerformanceStatusEvent += CommonVM_OnRecvPerformanceStatusEvent;
            IPCHelper.GetInstance().OnRecvNotifyAbilityEvent += CommonVM_OnRecvNotifyAbilityEvent;
            IPCHelper.GetInstance().OnRecMultiDeviceSyncEvent += CommonVM_OnRecvMultiDeviceSyncEvent;
            IPCHelper.GetInstance().OnRecPhoneClickEnableEvent += CommonVM_OnRecvPhoneClickEnableEvent;
            IPCHelper.GetInstance().OnRecvAccountStatusEvent += CommonVM_OnRecvAccountStatusEvent;
            IPCHelper.GetInstance().OnRecvPhoneSwitchRefreshEvent += CommonVM_OnRecvPhoneSwitchRefreshEvent;
            IPCHelper.GetInstance().OnRecPhoneLockedEvent += CommonVM_OnRecvPhoneLockedEvent;
        }

        /// <summary>
        /// Null view model or null message is ignored; otherwise connection state and device name
        /// are refreshed on the UI thread.
        /// </summary>
        private void CommonVM_OnRecvScreenCastStatusEvent(ScreenCastStatusMessage screenCastStatus)
        {
            if(null == screenCastVm || null == screenCastStatus)
            {
                return;
            }
            
            // Dispatcher.Invoke is synchronous, so the IPC thread that raised the event waits
            // until this lambda has run.
            Application.Current.Dispatcher.Invoke(()=>
            {
                // Only the Connected status counts as connected; every other screen-cast status
                // sets false.
                screenCastVm.IsConnected = (ConstDefine.SCREEN_CAST_STATUS.Connected == screenCastStatus.Status) ? true : false;
                RegistryKey reglm = Registry.LocalMachine;
                // Opened read-only (second argument false); when the key is absent, the previous
                // DeviceName is kept.
                RegistryKey regInfo = reglm.OpenSubKey($"SOFTWARE\\HONOR\\PCManager\\Synergy\\ScreenCast",false);

                if (null != regInfo)
                {
                    // A missing value yields null through the ?. operator, so DeviceName becomes
                    // null rather than throwing.
                    screenCastVm.DeviceName = regInfo.GetValue("DeviceName")?.ToString();
                    regInfo.Close();
                }

                reglm.Close();
            });
        }


        /// <summary>
        /// Forwards the clipboard auto-record result unchanged; with no subscriber the result is
        /// dropped.
        /// </summary>
        private void CommonVM_OnRecvAutoRecordClipboardsResultEvent(bool result)
        {
            if (OnRecvAutoRecordClipboardsResultEvent != null)
            {
                OnRecvAutoRecordClipboardsResultEvent(result);
            }
        }

        /// <summary>
        /// Forwards the document auto-record result unchanged; with no subscriber it is dropped.
        /// </summary>
        private void CommonVM_OnRecvAutoRecordDocsResultEvent(bool result)
        {
            if (OnRecvAutoRecordDocsResultEvent != null)
            {
                OnRecvAutoRecordDocsResultEvent(result);
            }
        }

        /// <summary>
        /// Forwards the mode-setting notification, which carries no data.
        /// </summary>
        private void CommonVM_OnRecvModeSettingEvent()
        {
            if(null != OnRecvModeSettingEvent)
            {
                OnRecvModeSettingEvent();
            }
        }

        /// <summary>
        /// Logs the request, then handles one action per value; unlisted values fall to default and
        /// do nothing.
        /// </summary>
        public void SetUIReply(WND_UI_REPLY_EVENT reply_event, string para = "") ///设置用户操作触发的事件
        {
            LogTools.LOGGER_DEBUG("SetUIReply reply_event:" + reply_event.ToString()+ " para:"+para);
            switch (reply_event)
            {
                case WND_UI_REPLY_EVENT.WND_UI_REPLY_EVENT_STATUS_CHANGE:
                    // Only the exact string "1" means true; the default "" or any other text sends
                    // false.
                    CommonTools.SendUIStatusChange(("1" == para));
                    break;
                case WND_UI_REPLY_EVENT.WND_UI_REPLY_EVENT_WND_HIDE:
                    // Hiding stays local: it raises WndStatusChangeEvent with HIDE and sends
                    // nothing over IPC.
                    WndStatusChangeEvent?.Invoke(WND_STATUS.WND_STATUS_HIDE);
                    break;
                case WND_UI_REPLY_EVENT.WND_UI_REPLY_EVENT_DOC_AUTHORZIE_REQUIRE:
                    CommonTools.SendSyncRequire(ConstDefine.PHONE_REPLY_EVENT.PHONE_REPLY_EVENT_DOC_AUTHORIZE);
                    break;
                case WND_UI_REPLY_EVENT.WND_UI_REPLY_EVENT_CLIPBOARD_AUTHORIZE_REQUIRE:
                    CommonTools.SendSyncRequire(ConstDefine.PHONE_REPLY_EVENT.PHONE_REPLY_EVENT_CLIPBOARD_AUTHORIZE);
                    break;
                case WND_UI_REPLY_EVENT.WND_UI_REPLY_EVENT_PERFORMANCE_SET:
                    // para is passed through as-is, so the caller must format the performance
                    // setting the way the receiver expects.
                    CommonTools.SendToolsReply(ConstDefine.TOOLS_REPLY_EVENT.TOOLS_REPLY_EVENT_PERFORMANCE_SET, para);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// IPCHelper begins monitoring here; the subscriptions made in the constructor are already
        /// attached, since calling this requires GetInstance.
        /// </summary>
        public void StartIPCMonitor()
        {
            IPCHelper.GetInstance().StartMonitor();
        }

        /// <summary>
        /// Copies IsChoose and IsNew for the five menus field by field into the IPC structure; a
        /// menu added to UILayoutStatus is not sent unless it is copied here too. A null status or
        /// menu throws NullReferenceException.
        /// </summary>
        public void SendUILayoutSync(UILayoutStatus status)
        {
            ConstDefine.UILayoutStatus_IPC ipc_status = new ConstDefine.UILayoutStatus_IPC();
            ipc_status.MenuMessage.IsChoose = status.MenuMessage.IsChoose;
            ipc_status.MenuMessage.IsNew = status.MenuMessage.IsNew;

            ipc_status.MenuDoc.IsChoose = status.MenuDoc.IsChoose;
            ipc_status.MenuDoc.IsNew = status.MenuDoc.IsNew;

            ipc_status.MenuClipboard.IsChoose = status.MenuClipboard.IsChoose;
            ipc_status.MenuClipboard.IsNew = status.MenuClipboard.IsNew;

            ipc_status.MenuComputerMessage.IsChoose = status.MenuComputerMessage.IsChoose;
            ipc_status.MenuComputerMessage.IsNew = status.MenuComputerMessage.IsNew;

            ipc_status.MenuPhoneMessage.IsChoose = status.MenuPhoneMessage.IsChoose;
            ipc_status.MenuPhoneMessage.IsNew = status.MenuPhoneMessage.IsNew;

            CommonTools.SendUILayoutSync(ipc_status);
        }

        /// <summary>
        /// Forwards a layout status received from the other side; no cached state is touched.
        /// </summary>
        private void CommonVM_OnRecvUILayoutStatusEvent(UILayoutStatus status)
        {
            if(null != OnRecvUILayoutStatusEvent)
            {
                OnRecvUILayoutStatusEvent(status);
            }
        }

        /// <summary>
        /// Forwards performance status unchanged.
        /// </summary>
        private void CommonVM_OnRecvPerformanceStatusEvent(PerformanceStatusMessage performance_status)
        {
            OnRecvPerformanceStatusEvent?.Invoke(performance_status);
        }

        /// <summary>
        /// Handles one message carrying both authorizations and the doc-sync result. Both statuses
        /// are cached first. The sync result is then cleared to NONE unless the phone is Connected
        /// and doc authorization is SUCCESS or SUCCESS_COMPLETE; when both hold, DocVM is asked to
        /// start a doc sync and the result is kept. Example: phone Connected with doc SUCCESS
        /// triggers a sync, while phone Disconnected with doc SUCCESS reports NONE.
        /// </summary>
        private void CommonVM_OnRecvUIAuthorizeSyncEvent(PhoneAuthorizeResult doc_authorize, PhoneAuthorizeResult clipboard_authorize, DocSyncResult result)
        {
            DocAuthorize = doc_authorize.SyncStatus;
            ClipboardAuthorize = clipboard_authorize.SyncStatus;
            LogTools.LOGGER_DEBUG("DocAuthorize is:"+ DocAuthorize.ToString()+ ", ClipboardAuthorize is:"+ ClipboardAuthorize+", result.Status is:"+ result.Status.ToString());
            // Any phone status other than Connected clears the result here, whereas the doc-sync
            // handler clears it only on Disconnected.
            if (false == ((PhoneStatus == ConstDefine.PHONE_STATUS.Connected) && ((doc_authorize.SyncStatus == ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_SUCCESS)
                || (doc_authorize.SyncStatus == ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_SUCCESS_COMPLETE))))
            {
                result.Status = ConstDefine.DOC_SYNC_STATUS.DOC_SYNC_STATUS_NONE;
            }
            else
            {
                DocVM.GetInstance().SetUIReply(ConstDefine.DOC_REPLY_EVENT.DOC_REPLY_EVENT_DOC_SYNC);
            }

            // Raised twice, doc result first and then clipboard result, both with ui_sync true;
            // listeners tell them apart by SyncType.
            if (null != OnRecvPhoneAuthorizeResultEvent)
            {
                OnRecvPhoneAuthorizeResultEvent(doc_authorize, true);
            }

            if (null != OnRecvPhoneAuthorizeResultEvent)
            {
                OnRecvPhoneAuthorizeResultEvent(clipboard_authorize, true);
            }
            // The cached DocSyncStatus is updated only after both authorization events, so their
            // listeners still read the previous value.
            DocSyncStatus = result.Status;
            if (null != OnRecvDocSyncResultEvent)
            {
                OnRecvDocSyncResultEvent(result);
            }
        }

        /// <summary>
        /// Applies the same gate before caching and forwarding. The result is cleared to NONE when
        /// the phone is Disconnected or doc authorization is neither success value. Example: cached
        /// doc authorization SUCCESS and phone Connected keep the incoming status.
        /// </summary>
        private void CommonVM_OnRecvDocSyncResultEvent(DocSyncResult result)
        {
            LogTools.LOGGER_DEBUG("result is:" + result.Status.ToString());
            if (ConstDefine.PHONE_STATUS.Disconnected == PhoneStatus 
                || (DocAuthorize != ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_SUCCESS && DocAuthorize != ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_SUCCESS_COMPLETE))
            {
                result.Status = ConstDefine.DOC_SYNC_STATUS.DOC_SYNC_STATUS_NONE;
            }
            DocSyncStatus = result.Status;
            if(null != OnRecvDocSyncResultEvent)
            {
                OnRecvDocSyncResultEvent(result);
            }
        }

        /// <summary>
        /// Caches the status under its type; a type that is neither doc nor clipboard leaves both
        /// caches unchanged but is still forwarded. Only a doc success starts a DocVM sync, without
        /// checking the phone status.
        /// </summary>
        private void CommonVM_OnRecvPhoneAuthorizeResultEvent(PhoneAuthorizeResult result)
        {
            LogTools.LOGGER_DEBUG("result.SyncType is:" + result.SyncType.ToString()
                    +", result.SyncStatus:"+ result.SyncStatus.ToString());
            if(ConstDefine.PHONE_AUTHORIZE_TYPE.PHONE_AUTHORIZE_TYPE_DOC == result.SyncType)
            {
                DocAuthorize = result.SyncStatus;
            }
            if (ConstDefine.PHONE_AUTHORIZE_TYPE.PHONE_AUTHORIZE_TYPE_CLIPBOARD == result.SyncType)
            {
                ClipboardAuthorize = result.SyncStatus;
            }
            if ((ConstDefine.PHONE_AUTHORIZE_TYPE.PHONE_AUTHORIZE_TYPE_DOC == result.SyncType)
                && ((ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_SUCCESS == result.SyncStatus)
                || (ConstDefine.PHONE_AUTHORIZE_STATUS.AUTHORIZE_STATUS_SUCCESS_COMPLETE == result.SyncStatus)))
            {
                DocVM.GetInstance().SetUIReply(ConstDefine.DOC_REPLY_EVENT.DOC_REPLY_EVENT_DOC_SYNC);
            }
            if (null != OnRecvPhoneAuthorizeResultEvent)
            {
                // ui_sync false marks this as a single result rather than the combined UI sync.
                OnRecvPhoneAuthorizeResultEvent(result, false);
            }
        }

        /// <summary>
        /// Forwards record status unchanged.
        /// </summary>
        private void CommonVM_OnRecvRecordStatusEvent(RecordStatusMessage record_status)
        {
            if(null != OnRecvRecordStatusEvent)
            {
                OnRecvRecordStatusEvent(record_status);
            }
        }
        /// <summary>
        /// Listeners are notified before the phone view model's name is updated on the UI thread
        /// from device.Name.
        /// </summary>
        private void CommonVM_OnRecvDeviceNameChange(DeviceNameMessage device)
        {
            if (OnRecvDeviceNameChange != null)
            {
                OnRecvDeviceNameChange(device);
            }

            if(null == phoneConnectVm)
            {
                return;
            }

            Application.Current.Dispatcher.Invoke(() =>
            {
                phoneConnectVm.DeviceName = device.Name;
            });
        }

        /// <summary>
        /// The disconnect check compares the cached status before it is overwritten, so it must
        /// stay ahead of the assignment. Example: cached Connected and new Disconnected raise the
        /// disconnect event and then the status event. Cached Disconnected and new Disconnected
        /// raise only the status event.
        /// </summary>
        private void CommonVM_OnRecvPhoneStatusEvent(PhoneStatusMessage phone_status)
        {
            if(null == phone_status)
            {
                return;
            }

            if((ConstDefine.PHONE_STATUS.Connected == PhoneStatus) 
                && (phone_status.Status != ConstDefine.PHONE_STATUS.Connected) 
                && (null != OnRecvPhoneDisconnectedEvent))
            {
                // At this point PhoneStatus still holds Connected, so disconnect listeners read
                // the old value.
                OnRecvPhoneDisconnectedEvent();
            }

            PhoneStatus = phone_status.Status;

            if (null != OnRecvPhoneStatusEvent)
            {
                OnRecvPhoneStatusEvent(phone_status);
            }

            if (null == phoneConnectVm)
            {
                return;
            }

            Application.Current.Dispatcher.Invoke(() =>
            {
                // Only Connected marks the phone connected; any other status sets false.
                phoneConnectVm.IsConnected = (ConstDefine.PHONE_STATUS.Connected == phone_status.Status) ? true : false;
                // The name comes from UICommonTools.GetPhoneName rather than the message.
                phoneConnectVm.DeviceName = UICommonTools.GetPhoneName();
            });
        }

        /// <summary>
        /// The parameter shadows the padStatus field; the field is updated only through the
        /// PadStatus property. A null message is ignored.
        /// </summary>
        private void CommonVM_OnRecvPadStatusEvent(PadStatusMessage padStatus)
        {
            if (null == padStatus)
            {
                return;
            }
            PadStatus = padStatus.Status;
            if (null != OnRecvPadStatusEvent)
            {
                OnRecvPadStatusEvent(padStatus);
            }
            if (null == padExtensionVm)
            {
                return;
            }

            Application.Current.Dispatcher.Invoke(() =>
            {
                // Only CHANGE_MODE_SUC and RECONNECT_SUCCESS count as connected; DISCONNECTED and
                // every other value set false.
                if ((padStatus.Status == ConstDefine.PadStatus.CHANGE_MODE_SUC) || (padStatus.Status == ConstDefine.PadStatus.RECONNECT_SUCCESS))
                {
                    padExtensionVm.IsConnected = true;
                }
                else
                {
                    padExtensionVm.IsConnected = false;
                }
                // Uses the same name source as the phone view model, UICommonTools.GetPhoneName.
                padExtensionVm.DeviceName = UICommonTools.GetPhoneName();
            });
        }

        /// <summary>
        /// Forwards audio play device information unchanged.
        /// </summary>
        private void CommonVM_OnRecvAudioPlayDeviceEvent(AudioPlayDeviceMessage AudioPlayDevice)
        {
            if (null != OnRecvAudioPlayDeviceEvent)
            {
                OnRecvAudioPlayDeviceEvent(AudioPlayDevice);
            }
        }

        /// <summary>
        /// Forwards notification ability unchanged.
        /// </summary>
        private void CommonVM_OnRecvNotifyAbilityEvent(NotifyAbilityMessage notify_ability)
        {
            OnRecvNotifyAbilityEvent?.Invoke(notify_ability);
        }

        /// <summary>
        /// Forwards multi-device sync state unchanged.
        /// </summary>
        private void CommonVM_OnRecvMultiDeviceSyncEvent(MultiDeviceSyncMessage multi_device_sync)
        {
            OnRecvMultiDeviceSyncEvent?.Invoke(multi_device_sync);
        }

        /// <summary>
        /// Forwards the phone click-enable state unchanged.
        /// </summary>
        private void CommonVM_OnRecvPhoneClickEnableEvent(PhoneClickEnableMessage phone_click_enable_sync)
        {
            if (null != OnRecvPhoneClickEnableEvent)
            {
                OnRecvPhoneClickEnableEvent(phone_click_enable_sync);
            }
        }
        /// <summary>
        /// Forwards account status unchanged.
        /// </summary>
        private void CommonVM_OnRecvAccountStatusEvent(AccountStatusMessage account_status)
        {
            if (null != OnRecvAccountStatusEvent)
            {
                OnRecvAccountStatusEvent(account_status);
            }
        }
        /// <summary>
        /// Forwards the phone switch refresh request, which has no payload.
        /// </summary>
        private void CommonVM_OnRecvPhoneSwitchRefreshEvent()
        {
            if(null != OnRecvPhoneSwitchRefreshEvent)
            {
                OnRecvPhoneSwitchRefreshEvent();
            }
        }

        /// <summary>
        /// Forwards phone lock state unchanged.
        /// </summary>
        private void CommonVM_OnRecvPhoneLockedEvent(PhoneLockedMessage phone_locked)
        {
            OnRecvPhoneLockedEvent?.Invoke(phone_locked);
        }


        /// <summary>
        /// Forwards chart messages under the OnRecvChartDataEvent name.
        /// </summary>
        private void CommonVM_OnRecvChartMessageEvent(ChartMessage message_chart)
        {
            if (null != OnRecvChartDataEvent)
            {
                OnRecvChartDataEvent(message_chart);
            }
        }

        /// <summary>
        /// Turns the IPC close request into a CLOSE status for window listeners.
        /// </summary>
        private void CommonVM_OnRecvWndCloseEvent()
        {
            if (null != WndStatusChangeEvent)
            {
                WndStatusChangeEvent(WND_STATUS.WND_STATUS_CLOSE);
            }
        }

        /// <summary>
        /// Turns the IPC show request into a SHOW status for window listeners.
        /// </summary>
        private void CommonVM_OnRecvWndShowEvent()
        {
            if (null != WndStatusChangeEvent)
            {
                WndStatusChangeEvent(WND_STATUS.WND_STATUS_SHOW);
            }
        }

        /// <summary>
        /// The first call builds the instance and so attaches all IPC subscriptions; later calls
        /// return the same object.
        /// </summary>
        public static CommonVM GetInstance()
        {
            if (instance == null)
            {
                instance = new CommonVM();
            }
            return instance;
        }
    }
}
