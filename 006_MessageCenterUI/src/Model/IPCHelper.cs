/*
 * Bridges MessageCenterUITrans.dll to the managed UI: each kind of pushed notification gets its
 * own native callback, and each is republished as a .NET event. A caller gets the single instance
 * from GetInstance, subscribes to the On… events it needs, then calls StartMonitor, which builds
 * every callback delegate, stores it in a field and passes it to the matching native Register
 * function. On each native call, the private OnRecv handler copies the marshaled _IPC struct, plus
 * any structs it points to, into a managed model object. It then raises the event synchronously on
 * the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using System.Runtime.InteropServices;
using System.Resources;
using System.Windows.Interop;
using System.Windows;


namespace MessageCenterUI.Model
{
    /// <summary>
    /// Holds the shared state of the bridge: the public events that UI code subscribes to, and the
    /// callback delegate fields that native code calls through. The constructor is private, so
    /// GetInstance is the way to reach an instance.
    /// </summary>
    class IPCHelper
    {
        /// <summary>
        /// Each Register import passes native code a function pointer that the marshaler builds
        /// from the delegate argument. CallingConvention.Winapi selects the platform default, which
        /// is stdcall on 32-bit Windows, and must match the convention of the native function.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterWndShowCallback(WndShowCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterModeSettingCallback(ModeSettingCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterWndCloseCallback(WndCloseCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterNormalMessageCallback(NormalMessageCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterPhoneMessageCallback(PhoneMessageCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterPhoneMessageCloseCallback(PhoneMessageCloseCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterProgressMessageCallback(ProgressMessageCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterChartMessageCallback(ChartMessageCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterPowerMessageCallback(PowerMessageCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterRefreshDocCallback(RefreshDocCallback ptr);

        /// <summary>
        /// Pairs with UpdateDocCallback. OnRecvUpdateDoc splits each batch it receives into add,
        /// remove and progress events.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterUpdateDocCallback(UpdateDocCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterDocSyncResultCallback(DocSyncResultCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterRefreshClipboardCallback(RefreshClipboardCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterUpdateClipboardCallback(UpdateClipboardCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterDeviceNameCallback(DeviceNameCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterPhoneStatusCallback(PhoneStatusCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterScreenCastStatusCallback(ScreenCastStatusCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterPadStatusCallback(PadStatusCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterAudioPlayDeviceCallback(AudioPlayDeviceCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterRecordStatusCallback(RecordStatusCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterTipsCloseCallback(TipsCloseCallback ptr);

        /// <summary>
        /// The four UISync registrations deliver whole snapshots. Their handlers reuse the ordinary
        /// events instead of having events of their own, except for the layout and authorize-sync
        /// events raised from OnRecvUISyncStatus.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterUISyncMessageCallback(UISyncMessageCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterUISyncDocCallback(UISyncDocCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterUISyncClipboardCallback(UISyncClipboardCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterUISyncStatusCallback(UISyncStatusCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterPerformanceStatusCallback(PerformanceStatusCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterPhoneAuthorizeResultCallback(PhoneAuthorizeResultCallback ptr);

        /// <summary>
        /// This import and the next two are declared as void, so no success flag comes back from
        /// these registrations.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern void RegisterAutoRecordDocsCallback(AutoRecordDocsCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern void RegisterAutoRecordClipboardsCallback(AutoRecordClipboardsCallback ptr);

        /// <summary>
        /// The delegate type name (UpdateMsgUiNumCallback) differs in word order from this
        /// function's name. The same delegate type also serves as the type of the matching public
        /// event.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern void RegisterUpdateUiMsgNumCallback(UpdateMsgUiNumCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterNotifyAbilityCallback(NotifyAbilityCallback ptr);

        /// <summary>
        /// The managed delegate is named MultiDeviceSyncCallback while the native function refers
        /// to hand-off. Both names describe the same registration; StartMonitor passes
        /// multi_device_sync_callback here.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterNotifyHandOffStatusCallback(MultiDeviceSyncCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterNotifyPhoneClickEnableStatusCallback(PhoneCLickEnableCallback ptr);

        /// <summary>
        /// EntryPoint binds this managed name to the native export RegisterUserAccountCallback. The
        /// export name therefore comes from the attribute, not from the method name.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", EntryPoint = "RegisterUserAccountCallback", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterNotifyUserAccountStatusCallback(AccountStatusCallback ptr);

        /// <summary>
        /// A second overload with the same managed name, told apart only by its delegate parameter
        /// type. It binds to the native export RegisterPhoneSwitchRefreshCallback. Overload
        /// resolution on the argument type decides which export a call reaches.
        /// </summary>
        [DllImport("MessageCenterUITrans.dll", EntryPoint = "RegisterPhoneSwitchRefreshCallback", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterNotifyUserAccountStatusCallback(PhoneSwithRefreshCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterPhoneLockScreenCallback(PhoneLockedCallback ptr);

        [DllImport("MessageCenterUITrans.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern bool RegisterMessageNewFuncCallback(MessageNewFuncCallback ptr);



        /// <summary>
        /// Value type that groups the two lists rebuilt by OnRecvUISyncMessage, so one event can
        /// deliver both. Copying the struct copies the two list references, not the list contents.
        /// </summary>
        public struct ListRefreshMessage
        {
            /// <summary>
            /// Filled from the NormalItems pointer array of UISyncMessage_IPC, in the same order.
            /// </summary>
            public List<NormalMessage> normalItems;
            /// <summary>
            /// Filled from the ProgressItems pointer array of UISyncMessage_IPC, in the same order.
            /// </summary>
            public List<ProgressMessage> progressItems;
        }


        //push call
        #region
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void ModeSettingCallback();

        /// <summary>
        /// Parameterless callbacks such as this one carry no payload. The matching handler only
        /// forwards the signal to its event.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void WndShowCallback();

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void WndCloseCallback();

        /// <summary>
        /// Struct parameters such as this one are passed by value, so the marshaler builds a
        /// managed copy of the native struct, laid out as ConstDefine declares it, for each call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void NormalMessageCallback(ConstDefine.NormalMessage_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void PhoneMessageCallback(ConstDefine.PhoneMessage_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void PhoneMessageCloseCallback(ConstDefine.PhoneMessage_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void ProgressMessageCallback(ConstDefine.ProgressMessage_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void ChartMessageCallback(ConstDefine.ChartMessage_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void PowerMessageCallback(ConstDefine.PowerMessage_IPC message);

        /// <summary>
        /// OnRecvRefreshDoc reads this struct's Items as an array of pointers, one per
        /// DocMessage_IPC, with ItemsLength entries.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void RefreshDocCallback(ConstDefine.ListDocMessage_IPC message);

        /// <summary>
        /// OnRecvUpdateDoc reads this struct's Items as one pointer to a contiguous block of
        /// DocUpdate_IPC structs, unlike the pointer-per-item layout of the refresh message.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void UpdateDocCallback(ConstDefine.ListDocUpdate_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void DocSyncResultCallback(ConstDefine.DocSyncResult_IPC message);

        /// <summary>
        /// Read like RefreshDocCallback's payload: Items is an array of pointers to
        /// ClipboardMessage_IPC, with ItemsLength entries.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void RefreshClipboardCallback(ConstDefine.ListClipboardMessage_IPC message);

        /// <summary>
        /// Unlike the doc update list, OnRecvUpdateClipboard reads this Items as an array of
        /// pointers, one per ClipboardUpdate_IPC.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void UpdateClipboardCallback(ConstDefine.ListClipboardUpdate_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void DeviceNameCallback(ConstDefine.DeviceNameMessage_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void PhoneStatusCallback(ConstDefine.PhoneStatusMessage_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void ScreenCastStatusCallback(ConstDefine.ScreenCastStatusMessage_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void PadStatusCallback(ConstDefine.PadStatusIPCMessage message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void AudioPlayDeviceCallback(ConstDefine.AudioPlayDeviceIPCMessage message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void RecordStatusCallback(ConstDefine.RecordStatusMessage_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void TipsCloseCallback(ConstDefine.TipsCloseUpdate_IPC message);

        /// <summary>
        /// Carries the two pointer arrays for normal and progress messages, plus a PowerItem
        /// pointer. OnRecvUISyncMessage dereferences all of them.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void UISyncMessageCallback(ConstDefine.UISyncMessage_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void UISyncDocCallback(ConstDefine.UISyncDoc_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void UISyncClipboardCallback(ConstDefine.UISyncClipboard_IPC message);

        /// <summary>
        /// Carries a full status snapshot. It holds plain fields that OnRecvUISyncStatus casts to
        /// enums, and two pointers (DocSync and LayoutStatus) that it dereferences.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void UISyncStatusCallback(ConstDefine.UISyncStatus_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void PhoneAuthorizeResultCallback(ConstDefine.PhoneAuthorizeResult_IPC message);

        /// <summary>
        /// Both auto-record callbacks share the AutoReocrdResult_IPC payload, and their handlers
        /// forward only its isOpen flag.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void AutoRecordDocsCallback(ConstDefine.AutoReocrdResult_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void AutoRecordClipboardsCallback(ConstDefine.AutoReocrdResult_IPC message);

        /// <summary>
        /// The payload is a bare 64-bit count, not a struct, so no copy into a model object takes
        /// place.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void UpdateMsgUiNumCallback(UInt64 message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void PerformanceStatusCallback(ConstDefine.PerformanceStatus_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void NotifyAbilityCallback(ConstDefine.NotifyAbilityMessage_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void MultiDeviceSyncCallback(ConstDefine.MultiDeviceSync_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void PhoneCLickEnableCallback(ConstDefine.PhoneCLickEnable_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void AccountStatusCallback(ConstDefine.AccountStatus_IPC message);

        /// <summary>
        /// Takes no arguments, which is why StartMonitor's overload resolution can tell its
        /// Register call apart from the account-status one.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void PhoneSwithRefreshCallback();

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void PhoneLockedCallback(ConstDefine.PhoneLocked_IPC message);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        public delegate void MessageNewFuncCallback(ConstDefine.MessageNewFunc_IPC message);
        #endregion

        //push event
        #region

        public event OnRecvModeSettingEventHandler OnRecvModeSettingEvent;
        /// <summary>
        /// Every event in this region is raised with a null check or ?.Invoke. A push that arrives
        /// while an event has no subscribers is dropped and nothing is queued, so subscribe before
        /// StartMonitor to catch the earliest pushes.
        /// </summary>
        public event OnRecvWndShowEventHandler OnRecvWndShowEvent;
        public event OnRecvWndCloseEventHandler OnRecvWndCloseEvent;
        /// <summary>
        /// Raised per single push from the native side. Bulk normal messages from a UI sync go
        /// through OnRecvRefreshMessageEvent instead.
        /// </summary>
        public event OnRecvNormalMessageEventHandler OnRecvNormalMessageEvent;
        public event OnRecvPhoneMessageEventHandler OnRecvPhoneMessageEvent;
        public event OnRecvPhoneMessageCloseEventHandler OnRecvPhoneMessageCloseEvent;
        public event OnRecvProgressMessageEventHandler OnRecvProgressMessageEvent;
        public event OnRecvChartMessageEventHandler OnRecvChartMessageEvent;
        /// <summary>
        /// Raised both by the direct power callback and at the end of OnRecvUISyncMessage, so
        /// subscribers see power data from either source.
        /// </summary>
        public event OnRecvPowerMessageEventHandler OnRecvPowerMessageEvent;
        /// <summary>
        /// Raised by the doc refresh callback and also by the doc UI sync callback. Both deliver a
        /// complete list, not a delta.
        /// </summary>
        public event OnRecvRefreshDocEventHandler OnRecvRefreshDocEvent;
        /// <summary>
        /// This event and the next two are fed by one batch from OnRecvUpdateDoc, chosen per item
        /// by its DocUpdateType. A batch of three items can therefore raise three separate events
        /// in item order.
        /// </summary>
        public event OnRecvAddDocEventHandler OnRecvAddDocEvent;
        public event OnRecvRemoveDocEventHandler OnRecvRemoveDocEvent;
        public event OnRecvUpdateDocProgressEventHandler OnRecvUpdateDocProgressEvent;
        /// <summary>
        /// Like the doc refresh event, this one has two sources: the clipboard refresh callback and
        /// the clipboard UI sync callback.
        /// </summary>
        public event OnRecvRefreshClipboardEventHandler OnRecvRefreshClipboardEvent;
        /// <summary>
        /// This event and the next are fed by OnRecvUpdateClipboard, which picks one of them per
        /// item from its IsAdd flag.
        /// </summary>
        public event OnRecvAddClipboardEventHandler OnRecvAddClipboardEvent;
        public event OnRecvRemoveClipboardEventHandler OnRecvRemoveClipboardEvent;
        public event OnRecvDeviceNameChangeHandler OnRecvDeviceNameChange;
        /// <summary>
        /// Raised from the phone status callback and again from every UISyncStatus snapshot.
        /// </summary>
        public event OnRecvPhoneStatusEventHandler OnRecvPhoneStatusEvent;
        public event OnRecvScreenCastStatusEventHandler OnRecvScreenCastStatusEvent;
        /// <summary>
        /// Also raised from each UISyncStatus snapshot, with only Status filled.
        /// </summary>
        public event OnRecvPadStatusEventHandler OnRecvPadStatusEvent;
        public event OnRecvAudioPlayDeviceEventHandler OnRecvAudioPlayDeviceEvent;
        public event OnRecvRecordStatusEventHandler OnRecvRecordStatusEvent;
        public event OnRecvTipsCloseEventHandler OnRecvTipsCloseEvent;
        /// <summary>
        /// Raised only from OnRecvUISyncMessage, carrying the rebuilt normal and progress lists
        /// together.
        /// </summary>
        public event OnRecvRefreshMessageEventHandler OnRecvRefreshMessageEvent;
        public event OnRecvPhoneAuthorizeResultEventHandler OnRecvPhoneAuthorizeResultEvent;
        public event OnRecvAutoRecordDcosResultEventHandler OnRecvAutoRecordDocsResultEvent;
        public event OnRecvAutoRecordClipboardsResultEventHandler OnRecvAutoRecordClipboardsResultEvent;
        /// <summary>
        /// The event's type is the native callback delegate itself, so a subscriber receives the
        /// raw UInt64 count.
        /// </summary>
        public event UpdateMsgUiNumCallback OnRecvUpdateMsgUiNumEvent;
        public event OnRecvDocSyncResultEventHandler OnRecvDocSyncResultEvent;
        /// <summary>
        /// Raised from OnRecvUISyncStatus with the doc authorize result, the clipboard authorize
        /// result and the doc sync result.
        /// </summary>
        public event OnRecvUIAuthorizeSyncEventHandler OnRecvUIAuthorizeSyncEvent;
        /// <summary>
        /// Raised last in each OnRecvUISyncStatus pass, after the authorize-sync event.
        /// </summary>
        public event OnRecvUILayoutStatusEventHandler OnRecvUILayoutStatusEvent;
        public event OnRecvPerformanceStatusEventHandler OnRecvPerformanceStatusEvent;
        public event OnRecvNotifyAbilityEventHandler OnRecvNotifyAbilityEvent;
        /// <summary>
        /// The event name uses the OnRec prefix, not OnRecv, as do the click-enable and locked
        /// events below. Subscribers must use these names as they stand.
        /// </summary>
        public event OnRecvMultiDeviceSyncEventHandler OnRecMultiDeviceSyncEvent;
        public event OnRecvPhoneClickEnableEventHandler OnRecPhoneClickEnableEvent;
        public event OnRecvAccountStatusEventHandler OnRecvAccountStatusEvent;
        /// <summary>
        /// Forwarded from the parameterless phone switch refresh callback, which the native side
        /// registers through the RegisterPhoneSwitchRefreshCallback export.
        /// </summary>
        public event OnRecvPhoneSwitchRefreshEventHandler OnRecvPhoneSwitchRefreshEvent;
        public event OnRecvPhoneLockedEventHandler OnRecPhoneLockedEvent;
        public event OnRecvMessageNewFuncEventHandler OnRecvMessageNewFuncEvent;
        #endregion

        //delegate function
        #region
        public delegate void OnRecvModeSettingEventHandler();

        public delegate void OnRecvWndShowEventHandler();

        public delegate void OnRecvWndCloseEventHandler();

        public delegate void OnRecvNormalMessageEventHandler(NormalMessage message_normal);

        public delegate void OnRecvPhoneMessageEventHandler(PhoneMessage message_normal);

        public delegate void OnRecvPhoneMessageCloseEventHandler(PhoneMessage message_normal);

        public delegate void OnRecvProgressMessageEventHandler(ProgressMessage message_progress);

        public delegate void OnRecvChartMessageEventHandler(ChartMessage message_chart);

        public delegate void OnRecvPowerMessageEventHandler(PowerMessage message_power);

        /// <summary>
        /// Receives a full replacement list built fresh on each call. It is never null, but it can
        /// be empty when the native count is zero.
        /// </summary>
        public delegate void OnRecvRefreshDocEventHandler(List<DocMessage> doc_items);

        public delegate void OnRecvAddDocEventHandler(DocMessage message);

        /// <summary>
        /// Receives the Index field of a DOC_UPDATE_TYPE_REMOVE update item exactly as the native
        /// side sent it; no range check is applied here.
        /// </summary>
        public delegate void OnRecvRemoveDocEventHandler(Int32 index);

        public delegate void OnRecvUpdateDocProgressEventHandler(DocMessage message);

        public delegate void OnRecvRefreshClipboardEventHandler(List<ClipboardMessage> clipboard_items);

        public delegate void OnRecvAddClipboardEventHandler(ClipboardMessage message);

        /// <summary>
        /// Receives the Date field of a clipboard update whose IsAdd is false; that value is the
        /// only identifier passed for a clipboard removal.
        /// </summary>
        public delegate void OnRecvRemoveClipboardEventHandler(String key);

        public delegate void OnRecvDeviceNameChangeHandler(DeviceNameMessage device);

        public delegate void OnRecvPhoneStatusEventHandler(PhoneStatusMessage phone_status);

        public delegate void OnRecvScreenCastStatusEventHandler(ScreenCastStatusMessage screenCastStatus);

        public delegate void OnRecvPadStatusEventHandler(PadStatusMessage padStatus);

        public delegate void OnRecvAudioPlayDeviceEventHandler(AudioPlayDeviceMessage AudioPlayDevice);

        public delegate void OnRecvRecordStatusEventHandler(RecordStatusMessage record_status);

        public delegate void OnRecvTipsCloseEventHandler(CloseTipsMessage close_tips);

        /// <summary>
        /// The struct argument is passed by value, but its two lists are shared references, so
        /// edits by one subscriber are seen by the next.
        /// </summary>
        public delegate void OnRecvRefreshMessageEventHandler(ListRefreshMessage message_items);

        public delegate void OnRecvPhoneAuthorizeResultEventHandler(PhoneAuthorizeResult result);

        public delegate void OnRecvAutoRecordDcosResultEventHandler(bool result);

        public delegate void OnRecvAutoRecordClipboardsResultEventHandler(bool result);

        public delegate void OnRecvDocSyncResultEventHandler(DocSyncResult result);

        /// <summary>
        /// Arguments arrive in a fixed order: doc authorize result, clipboard authorize result,
        /// then the doc sync result read through the snapshot's DocSync pointer.
        /// </summary>
        public delegate void OnRecvUIAuthorizeSyncEventHandler(PhoneAuthorizeResult doc_authorize, PhoneAuthorizeResult clipboard_authorize, DocSyncResult result);

        public delegate void OnRecvUILayoutStatusEventHandler(UILayoutStatus status);

        public delegate void OnRecvPerformanceStatusEventHandler(PerformanceStatusMessage performance_status);

        public delegate void OnRecvNotifyAbilityEventHandler(NotifyAbilityMessage phone_status);

        public delegate void OnRecvMultiDeviceSyncEventHandler(MultiDeviceSyncMessage phone_status);

        public delegate void OnRecvPhoneClickEnableEventHandler(PhoneClickEnableMessage phone_status);
        public delegate void OnRecvAccountStatusEventHandler(AccountStatusMessage phone_status);
        public delegate void OnRecvPhoneSwitchRefreshEventHandler();

        public delegate void OnRecvPhoneLockedEventHandler(PhoneLockedMessage phone_status);
        public delegate void OnRecvMessageNewFuncEventHandler(MessageNewFunc new_func);
        #endregion
        /// <summary>
        /// Lazily created shared instance. It also owns the callback delegate fields, so keeping it
        /// alive keeps the native function pointers valid.
        /// </summary>
        private static IPCHelper instance;

        /// <summary>
        /// Returns the shared instance, creating it on the first call. Every later call returns the
        /// same object, so event subscriptions made through any caller meet in one place.
        /// </summary>
        public static IPCHelper GetInstance()
        {
            if (instance == null)
                instance = new IPCHelper();
            return instance;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private IPCHelper()
        {

        }

        /// <summary>
        /// Creates every callback delegate, then registers each with the native library. Call it
        /// once, after subscribing, on the object from GetInstance. The delegates must be assigned
        /// to fields before registration so that they stay reachable for as long as native code may
        /// call them.
        /// </summary>
        public void StartMonitor()
        {

            //pushcall
            modeSettingCallback = new ModeSettingCallback(OnRecvModeSetting);
            // Each delegate is bound to a private method of this instance, so every native push is
            // routed into this object's events.
            wnd_show_callback = new WndShowCallback(OnRecvWndShow);
            wnd_close_callback = new WndCloseCallback(OnRecvWndClose);
            normal_message_callback = new NormalMessageCallback(OnRecvNormalMessage);
            phone_message_callback = new PhoneMessageCallback(OnRecvPhoneMessage);
            phone_message_close_callback = new PhoneMessageCloseCallback(OnRecvPhoneMessageClose);
            progress_message_callback = new ProgressMessageCallback(OnRecvProgressMessage);
            chart_message_callback = new ChartMessageCallback(OnRecvChartMessage);
            power_message_callback = new PowerMessageCallback(OnRecvPowerMessage);
            refresh_doc_callback = new RefreshDocCallback(OnRecvRefreshDoc);
            update_doc_callback = new UpdateDocCallback(OnRecvUpdateDoc);
            doc_sync_result_callback = new DocSyncResultCallback(OnRecvDocSyncResultCallback);
            refresh_clipboard_callback = new RefreshClipboardCallback(OnRecvRefreshClipboard);
            update_clipboard_callback = new UpdateClipboardCallback(OnRecvUpdateClipboard);
            device_name_callback = new DeviceNameCallback(OnRecvDeviceNameChangeMsg);
            phone_status_callback = new PhoneStatusCallback(OnRecvPhoneStatus);
            screen_cast_status_callback = new ScreenCastStatusCallback(OnRecvScreenCastStatus);
            pad_status_callback = new PadStatusCallback(OnRecvPadStatus);
            audio_play_device_callback = new AudioPlayDeviceCallback(OnRecvAudioPlayDevice);
            record_status_callback = new RecordStatusCallback(OnRecvRecordStatus);
            tips_close_callback = new TipsCloseCallback(OnRecvTipsClose);
            ui_sync_message_callback = new UISyncMessageCallback(OnRecvUISyncMessage);
            ui_sync_doc_callback = new UISyncDocCallback(OnRecvUISyncDoc);
            ui_sync_clipboard_callback = new UISyncClipboardCallback(OnRecvUISyncClipboard);
            ui_sync_status_callback = new UISyncStatusCallback(OnRecvUISyncStatus);
            phone_authorize_result_callback = new PhoneAuthorizeResultCallback(OnRecvSyncAuthorizeResult);
            autoRecordDocsCallback = new AutoRecordDocsCallback(OnRecvAutoRecordDocsResult);
            autoRecordClipboardsCallbak = new AutoRecordClipboardsCallback(OnRecvAutoRecordClipboardsResult);
            updateMsgUiNumCallback = new UpdateMsgUiNumCallback(OnRecvUpdateUiMsgNum);
            performance_status_callback = new PerformanceStatusCallback(OnRecvPerformanceStatus);
            notify_ability_callback = new NotifyAbilityCallback(OnRecvNotifyAbility);
            multi_device_sync_callback = new MultiDeviceSyncCallback(OnRecvMultiDeviceSync);
            phone_click_enable_callback = new PhoneCLickEnableCallback(OnRecvPhoneCLickEnable);
            account_status_callback = new AccountStatusCallback(OnRecvAccountStatus);
            phone_switch_refresh_callback = new PhoneSwithRefreshCallback(OnRecvPhoneSwitchRefresh);
            phone_locked_callback = new PhoneLockedCallback(OnRecvPhoneLocked);
            message_new_func_callback = new MessageNewFuncCallback(OnRecvMessageNewFunc);
      
            //pushcall

            RegisterModeSettingCallback(modeSettingCallback);
            // Registration follows a fixed order; each call hands native code the function pointer
            // for a delegate already stored in a field.
            RegisterPadStatusCallback(pad_status_callback);
            RegisterAudioPlayDeviceCallback(audio_play_device_callback);
            RegisterWndShowCallback(wnd_show_callback);
            RegisterWndCloseCallback(wnd_close_callback);
            RegisterNormalMessageCallback(normal_message_callback);
            RegisterPhoneMessageCallback(phone_message_callback);
            RegisterPhoneMessageCloseCallback(phone_message_close_callback);
            RegisterProgressMessageCallback(progress_message_callback);
            RegisterChartMessageCallback(chart_message_callback);
            RegisterPowerMessageCallback(power_message_callback);
            RegisterRefreshDocCallback(refresh_doc_callback);
            RegisterUpdateDocCallback(update_doc_callback);
            RegisterDocSyncResultCallback(doc_sync_result_callback);
            RegisterRefreshClipboardCallback(refresh_clipboard_callback);
            RegisterUpdateClipboardCallback(update_clipboard_callback);
            RegisterDeviceNameCallback(device_name_callback);
            RegisterPhoneStatusCallback(phone_status_callback);
            RegisterScreenCastStatusCallback(screen_cast_status_callback);
            RegisterRecordStatusCallback(record_status_callback);
            RegisterTipsCloseCallback(tips_close_callback);
            RegisterUISyncMessageCallback(ui_sync_message_callback);
            RegisterUISyncDocCallback(ui_sync_doc_callback);
            RegisterUISyncClipboardCallback(ui_sync_clipboard_callback);
            RegisterUISyncStatusCallback(ui_sync_status_callback);
            RegisterPhoneAuthorizeResultCallback(phone_authorize_result_callback);
            RegisterAutoRecordDocsCallback(autoRecordDocsCallback);
            RegisterAutoRecordClipboardsCallback(autoRecordClipboardsCallbak);
            RegisterUpdateUiMsgNumCallback(updateMsgUiNumCallback);
            RegisterPerformanceStatusCallback(performance_status_callback);
            RegisterNotifyAbilityCallback(notify_ability_callback);
            RegisterNotifyHandOffStatusCallback(multi_device_sync_callback);
            RegisterNotifyPhoneClickEnableStatusCallback(phone_click_enable_callback);
            RegisterPhoneLockScreenCallback(phone_locked_callback);
            // Overload resolution on the delegate type picks the
            // RegisterPhoneSwitchRefreshCallback export for this call.
            RegisterNotifyUserAccountStatusCallback(phone_switch_refresh_callback);
            // The same managed name with an AccountStatusCallback argument resolves to the
            // RegisterUserAccountCallback export.
            RegisterNotifyUserAccountStatusCallback(account_status_callback);
            RegisterMessageNewFuncCallback(message_new_func_callback);
        }

        ////具体的call函数实现
        #region push call
        private void OnRecvModeSetting()
        {


            // Copies no data; it only relays the signal if someone is subscribed.
            if (OnRecvModeSettingEvent != null)
            {
                OnRecvModeSettingEvent();
            }
        }

        private void OnRecvWndShow()
        {


            if (OnRecvWndShowEvent != null)
            {
                OnRecvWndShowEvent();
            }
        }

        private void OnRecvWndClose()
        {

            if (OnRecvWndCloseEvent != null)
            {
                OnRecvWndCloseEvent();
            }
        }

        /// <summary>
        /// Copies the by-value IPC struct into a new NormalMessage through its CopyFrom method,
        /// then raises the event with that managed copy.
        /// </summary>
        private void OnRecvNormalMessage(ConstDefine.NormalMessage_IPC message)
        {


            NormalMessage message_normal = new NormalMessage();
            if (message_normal != null)
            {
                message_normal.CopyFromNormalMessage_IPC(message);
                OnRecvNormalMessageEvent?.Invoke(message_normal);
            }
        }

        /// <summary>
        /// Converts a phone message push into a PhoneMessage and raises the open event. The close
        /// handler below uses the same conversion but a separate event.
        /// </summary>
        private void OnRecvPhoneMessage(ConstDefine.PhoneMessage_IPC message)
        {


            PhoneMessage message_normal = new PhoneMessage();
            if (message_normal != null)
            {
                message_normal.CopyFromPhoneMessage_IPC(message);
                OnRecvPhoneMessageEvent?.Invoke(message_normal);
            }
        }

        /// <summary>
        /// Uses the same PhoneMessage_IPC conversion as OnRecvPhoneMessage; only the event raised
        /// differs.
        /// </summary>
        private void OnRecvPhoneMessageClose(ConstDefine.PhoneMessage_IPC message)
        {


            PhoneMessage message_normal = new PhoneMessage();
            if (message_normal != null)
            {
                message_normal.CopyFromPhoneMessage_IPC(message);
                OnRecvPhoneMessageCloseEvent?.Invoke(message_normal);
            }
        }



        /// <summary>
        /// Handles a single progress update. Bulk progress lists arrive through OnRecvUISyncMessage
        /// instead.
        /// </summary>
        private void OnRecvProgressMessage(ConstDefine.ProgressMessage_IPC message)
        {


            ProgressMessage message_progress = new ProgressMessage();
            if (message_progress != null)
            {
                message_progress.CopyFromProgressMessage_IPC(message);
                OnRecvProgressMessageEvent?.Invoke(message_progress);
            }
        }

        private void OnRecvChartMessage(ConstDefine.ChartMessage_IPC message)
        {


            ChartMessage message_chart = new ChartMessage();
            if (message_chart != null)
            {
                message_chart.CopyFromChartMessage_IPC(message);
                OnRecvChartMessageEvent?.Invoke(message_chart);
            }
        }


        /// <summary>
        /// Direct power push. OnRecvUISyncMessage raises the same event with power data read
        /// through a pointer.
        /// </summary>
        private void OnRecvPowerMessage(ConstDefine.PowerMessage_IPC message)
        {


            PowerMessage message_power = new PowerMessage();
            if (message_power != null)
            {
                message_power.CopyFromPowerMessage_IPC(message);
                OnRecvPowerMessageEvent?.Invoke(message_power);
            }
        }

        /// <summary>
        /// Rebuilds the complete doc list from a refresh message. Each Items entry is a pointer to
        /// one DocMessage_IPC, which is copied into a new DocMessage.
        /// </summary>
        private void OnRecvRefreshDoc(ConstDefine.ListDocMessage_IPC message)
        {
            List<DocMessage> doc_items = new List<DocMessage>();
            if (doc_items == null)
            {
                return;
            }

            // ItemsLength bounds the loop. A count of zero yields an empty list that is still
            // passed to subscribers.
            for (int i = 0; i < message.ItemsLength; i++)
            {
                DocMessage item = new DocMessage();
                if (item != null)
                {
                    // Marshal.PtrToStructure reads the native struct behind the i-th pointer into
                    // a managed copy. The pointers must stay valid until this callback returns.
                    ConstDefine.DocMessage_IPC data = (ConstDefine.DocMessage_IPC)Marshal.PtrToStructure(message.Items[i], typeof(ConstDefine.DocMessage_IPC));
                    item.CopyFromDocMessage_IPC(data);
                    doc_items.Add(item);
                }
            }
            OnRecvRefreshDocEvent?.Invoke(doc_items);
        }

        /// <summary>
        /// Walks a batch of doc updates and raises one add, remove or progress event per item. An
        /// item whose type matches none of the three branches raises nothing.
        /// </summary>
        private void OnRecvUpdateDoc(ConstDefine.ListDocUpdate_IPC message)
        {
            for (int i = 0; i < message.ItemsLength; i++)
            {
                // The items are contiguous, so item i is read at Items plus i times the marshaled
                // struct size. For example, with a 24-byte struct, item 3 is read from offset 72.
                ConstDefine.DocUpdate_IPC item = (ConstDefine.DocUpdate_IPC)Marshal.PtrToStructure(IntPtr.Add(message.Items, i * Marshal.SizeOf(typeof(ConstDefine.DocUpdate_IPC))), typeof(ConstDefine.DocUpdate_IPC));
                // Add and progress items are both copied into a new DocMessage through
                // CopyFromDocUpdate_IPC. A remove item passes only its Index.
                if (item.DocUpdateType == ConstDefine.DOC_UPDATE_TYPE.DOC_UPDATE_TYPE_ADD)
                {
                    DocMessage message_doc = new DocMessage();
                    if (message_doc != null)
                    {
                        message_doc.CopyFromDocUpdate_IPC(item);
                        OnRecvAddDocEvent?.Invoke(message_doc);
                    }
                }
                else if (item.DocUpdateType == ConstDefine.DOC_UPDATE_TYPE.DOC_UPDATE_TYPE_REMOVE)
                {
                    OnRecvRemoveDocEvent?.Invoke(item.Index);
                }
                else if (item.DocUpdateType == ConstDefine.DOC_UPDATE_TYPE.DOC_UPDATE_TYPE_UPDATE_PROGRESS)
                {
                    DocMessage message_doc = new DocMessage();
                    if (message_doc != null)
                    {
                        message_doc.CopyFromDocUpdate_IPC(item);
                        OnRecvUpdateDocProgressEvent?.Invoke(message_doc);
                    }
                }
            }
        }


        private void OnRecvDocSyncResultCallback(ConstDefine.DocSyncResult_IPC message)
        {
            DocSyncResult sync_result = new DocSyncResult();
            if (sync_result != null)
            {
                sync_result.CopyFromDocSyncResult_IPC(message);
                OnRecvDocSyncResultEvent?.Invoke(sync_result);
            }
        }

        /// <summary>
        /// Same shape as OnRecvRefreshDoc, but it builds ClipboardMessage objects from pointers to
        /// ClipboardMessage_IPC.
        /// </summary>
        private void OnRecvRefreshClipboard(ConstDefine.ListClipboardMessage_IPC message)
        {
            List<ClipboardMessage> clipboard_items = new List<ClipboardMessage>();
            if (clipboard_items == null)
            {
                return;
            }

            for (int i = 0; i < message.ItemsLength; i++)
            {
                ClipboardMessage item = new ClipboardMessage();
                if (item != null)
                {
                    ConstDefine.ClipboardMessage_IPC data = (ConstDefine.ClipboardMessage_IPC)Marshal.PtrToStructure(message.Items[i], typeof(ConstDefine.ClipboardMessage_IPC));
                    item.CopyFromClipboardMessage_IPC(data);
                    clipboard_items.Add(item);
                }
            }
            OnRecvRefreshClipboardEvent?.Invoke(clipboard_items);
        }

        /// <summary>
        /// Each Items entry points to one ClipboardUpdate_IPC. IsAdd chooses between the add event,
        /// which carries a full ClipboardMessage, and the remove event, which carries only the Date
        /// string.
        /// </summary>
        private void OnRecvUpdateClipboard(ConstDefine.ListClipboardUpdate_IPC message)
        {
            for (int i = 0; i < message.ItemsLength; i++)
            {
                ConstDefine.ClipboardUpdate_IPC item = (ConstDefine.ClipboardUpdate_IPC)Marshal.PtrToStructure(message.Items[i], typeof(ConstDefine.ClipboardUpdate_IPC));
                if (item.IsAdd == true)
                {
                    ClipboardMessage message_clipboard = new ClipboardMessage();
                    if (message_clipboard != null)
                    {
                        message_clipboard.CopyFromClipboardUpdate_IPC(item);
                        OnRecvAddClipboardEvent?.Invoke(message_clipboard);
                    }
                }
                else
                {
                    // The Date string is what subscribers receive as the key that identifies the
                    // clipboard entry to remove.
                    OnRecvRemoveClipboardEvent?.Invoke(item.Date);
                }
            }
        }



        /// <summary>
        /// Always raises the event with a DeviceNameMessage. The native data is copied into it only
        /// when the event has subscribers at the time of the check.
        /// </summary>
        private void OnRecvDeviceNameChangeMsg(ConstDefine.DeviceNameMessage_IPC message)
        {

            DeviceNameMessage device = new DeviceNameMessage();
            if (OnRecvDeviceNameChange != null)
            {
                device.CopyFromDeviceName_IPC(message);
            }
            OnRecvDeviceNameChange?.Invoke(device);
        }

        private void OnRecvPhoneStatus(ConstDefine.PhoneStatusMessage_IPC message)
        {
            PhoneStatusMessage phoneStatus = new PhoneStatusMessage();
            if (phoneStatus != null)
            {
                phoneStatus.CopyFromPhoneStatusMessage_IPC(message);
                OnRecvPhoneStatusEvent?.Invoke(phoneStatus);
            }
        }

        /// <summary>
        /// The copy method named CopyFromPhoneStatusMessage_IPC is the one ScreenCastStatusMessage
        /// offers for this screen-cast payload.
        /// </summary>
        private void OnRecvScreenCastStatus(ConstDefine.ScreenCastStatusMessage_IPC message)
        {
            ScreenCastStatusMessage screenCastStatus = new ScreenCastStatusMessage();
            if (screenCastStatus != null)
            {
                screenCastStatus.CopyFromPhoneStatusMessage_IPC(message);
                OnRecvScreenCastStatusEvent?.Invoke(screenCastStatus);
            }
        }

        private void OnRecvPadStatus(ConstDefine.PadStatusIPCMessage message)
        {

            PadStatusMessage padStatus = new PadStatusMessage();
            if (padStatus != null)
            {
                padStatus.CopyFromPadStatusMessageIPC(message);
                OnRecvPadStatusEvent?.Invoke(padStatus);
            }
        }

        /// <summary>
        /// Copies the audio device data before the subscriber check, so the conversion runs even
        /// when nobody listens.
        /// </summary>
        private void OnRecvAudioPlayDevice(ConstDefine.AudioPlayDeviceIPCMessage message)
        {
            AudioPlayDeviceMessage AudioPlayDevice = new AudioPlayDeviceMessage();
            AudioPlayDevice.CopyFromAudioPlayDeviceMessageIPC(message);
            if (OnRecvAudioPlayDeviceEvent != null)
            {
                OnRecvAudioPlayDeviceEvent(AudioPlayDevice);
            }

        }



        private void OnRecvRecordStatus(ConstDefine.RecordStatusMessage_IPC message)
        {
            RecordStatusMessage record_status = new RecordStatusMessage();
            if (record_status != null)
            {
                record_status.CopyFromRecordStatusMessage_IPC(message);
                OnRecvRecordStatusEvent?.Invoke(record_status);
            }
        }

        private void OnRecvTipsClose(ConstDefine.TipsCloseUpdate_IPC message)
        {
            CloseTipsMessage close_tips = new CloseTipsMessage();
            if (close_tips != null)
            {
                close_tips.CopyFromTipsCloseUpdate_IPC(message);
                OnRecvTipsCloseEvent?.Invoke(close_tips);
            }
        }

        /// <summary>
        /// Rebuilds the normal and progress lists from the snapshot's two pointer arrays and raises
        /// the refresh event. It then reads PowerItem and raises the power event, so subscribers
        /// see the lists before the power state.
        /// </summary>
        private void OnRecvUISyncMessage(ConstDefine.UISyncMessage_IPC message)
        {
            ListRefreshMessage message_items = new ListRefreshMessage();
            message_items.normalItems = new List<NormalMessage>();
            message_items.progressItems = new List<ProgressMessage>();

            if (message_items.normalItems == null || message_items.progressItems == null)
            {
                return;
            }

            // NormalItemsLength bounds this loop, and each NormalItems entry points to one
            // NormalMessage_IPC.
            for (int i = 0; i < message.NormalItemsLength; i++)
            {
                NormalMessage item = new NormalMessage();
                if (item != null)
                {
                    ConstDefine.NormalMessage_IPC data = (ConstDefine.NormalMessage_IPC)Marshal.PtrToStructure(message.NormalItems[i], typeof(ConstDefine.NormalMessage_IPC));
                    item.CopyFromNormalMessage_IPC(data);
                    message_items.normalItems.Add(item);
                }
            }

            // The progress list is filled the same way from ProgressItems, bounded by
            // ProgressItemsLength.
            for (int i = 0; i < message.ProgressItemsLength; i++)
            {
                ProgressMessage item = new ProgressMessage();
                if (item != null)
                {
                    ConstDefine.ProgressMessage_IPC data = (ConstDefine.ProgressMessage_IPC)Marshal.PtrToStructure(message.ProgressItems[i], typeof(ConstDefine.ProgressMessage_IPC));
                    item.CopyFromProgressMessage_IPC(data);
                    message_items.progressItems.Add(item);
                }
            }
            OnRecvRefreshMessageEvent?.Invoke(message_items);

            PowerMessage message_power = new PowerMessage();
            if (message_power != null)
            {
                // PowerItem is dereferenced without checks, so the native side must supply a valid
                // PowerMessage_IPC pointer with each snapshot.
                ConstDefine.PowerMessage_IPC data = (ConstDefine.PowerMessage_IPC)Marshal.PtrToStructure(message.PowerItem, typeof(ConstDefine.PowerMessage_IPC));
                message_power.CopyFromPowerMessage_IPC(data);
                OnRecvPowerMessageEvent?.Invoke(message_power);
            }

        }

        /// <summary>
        /// Builds a full doc list from the snapshot's DocItems pointer array and raises the same
        /// refresh event that OnRecvRefreshDoc uses.
        /// </summary>
        private void OnRecvUISyncDoc(ConstDefine.UISyncDoc_IPC message)
        {
            List<DocMessage> doc_items = new List<DocMessage>();
            if (doc_items == null)
            {
                return;
            }

            for (int i = 0; i < message.DocItemsLength; i++)
            {
                DocMessage item = new DocMessage();
                if (item != null)
                {
                    ConstDefine.DocMessage_IPC data = (ConstDefine.DocMessage_IPC)Marshal.PtrToStructure(message.DocItems[i], typeof(ConstDefine.DocMessage_IPC));
                    item.CopyFromDocMessage_IPC(data);
                    doc_items.Add(item);
                }
            }
            OnRecvRefreshDocEvent?.Invoke(doc_items);
        }

        /// <summary>
        /// Builds a full clipboard list from ClipboardItems and reuses the clipboard refresh event.
        /// </summary>
        private void OnRecvUISyncClipboard(ConstDefine.UISyncClipboard_IPC message)
        {
            List<ClipboardMessage> clipboard_items = new List<ClipboardMessage>();
            if (clipboard_items == null)
            {
                return;
            }

            for (int i = 0; i < message.ClipboardItemsLength; i++)
            {
                ClipboardMessage item = new ClipboardMessage();
                if (item != null)
                {
                    ConstDefine.ClipboardMessage_IPC data = (ConstDefine.ClipboardMessage_IPC)Marshal.PtrToStructure(message.ClipboardItems[i], typeof(ConstDefine.ClipboardMessage_IPC));
                    item.CopyFromClipboardMessage_IPC(data);
                    clipboard_items.Add(item);
                }
            }
            OnRecvRefreshClipboardEvent?.Invoke(clipboard_items);
        }

        /// <summary>
        /// Fans one status snapshot out into the separate status events, in this order: notify
        /// ability, pad, phone status, screen cast, multi-device sync, phone click enable, phone
        /// locked, record status, authorize sync, then layout. Each event gets a new model object
        /// with only the field that the snapshot carries.
        /// </summary>
        private void OnRecvUISyncStatus(ConstDefine.UISyncStatus_IPC message)
        {


            NotifyAbilityMessage phoneStatus = new NotifyAbilityMessage();
            if (phoneStatus != null)
            {
                // The raw snapshot field is cast straight to the enum. An unknown number passes
                // through as an unnamed enum value rather than failing.
                phoneStatus.NotifyAbility = (ConstDefine.NOTIFY_ABILITY)message.NotifyAbility;
                OnRecvNotifyAbilityEvent?.Invoke(phoneStatus);
            }


            PadStatusMessage padStatus = new PadStatusMessage();
            if (padStatus != null)
            {
                padStatus.Status = (ConstDefine.PadStatus)message.PadState;
                OnRecvPadStatusEvent?.Invoke(padStatus);
            }

            PhoneStatusMessage phoneStatus1 = new PhoneStatusMessage();
            if (phoneStatus1 != null)
            {
                phoneStatus1.Status = (ConstDefine.PHONE_STATUS)message.PhoneStatus;
                OnRecvPhoneStatusEvent?.Invoke(phoneStatus1);
            }



            ScreenCastStatusMessage screenCastStatus = new ScreenCastStatusMessage();

            if (screenCastStatus != null)
            {

                screenCastStatus.Status = (ConstDefine.SCREEN_CAST_STATUS)message.ScreenCastState;

                OnRecvScreenCastStatusEvent?.Invoke(screenCastStatus);

            }

            MultiDeviceSyncMessage HandOffStatus = new MultiDeviceSyncMessage();

            if (HandOffStatus != null)
            {

                // Assigned without a cast, so the snapshot field already has the type of
                // MultiDeviceSync.
                HandOffStatus.MultiDeviceSync = message.MultiDeviceSync;

                OnRecMultiDeviceSyncEvent?.Invoke(HandOffStatus);

            }

            PhoneClickEnableMessage PhoneClickEnableStatus = new PhoneClickEnableMessage();

            if (PhoneClickEnableStatus != null)
            {

                PhoneClickEnableStatus.PhoneClickEnable = message.PhoneClickEnable;

                if (OnRecPhoneClickEnableEvent != null)
                {
                    OnRecPhoneClickEnableEvent(PhoneClickEnableStatus);
                }

            }

            PhoneLockedMessage PhoneLockedEventStatus = new PhoneLockedMessage();

            if (PhoneLockedEventStatus != null)
            {
                PhoneLockedEventStatus.PhoneLocked = (ConstDefine.PHONE_LOCKED_STATUS)message.PhoneLocked;
                OnRecPhoneLockedEvent?.Invoke(PhoneLockedEventStatus);

            }

            RecordStatusMessage record_status = new RecordStatusMessage();
            if (record_status != null)
            {
                // Only IsRecording is set here. Other RecordStatusMessage fields keep the defaults
                // from their constructor.
                record_status.IsRecording = message.RecordStatus;
                OnRecvRecordStatusEvent?.Invoke(record_status);
            }

            // The doc authorize result is built here, but it is raised only inside the clipboard
            // block below, together with the clipboard result.
            PhoneAuthorizeResult sync_doc_status = new PhoneAuthorizeResult();
            if (sync_doc_status != null)
            {
                sync_doc_status.SyncType = ConstDefine.PHONE_AUTHORIZE_TYPE.PHONE_AUTHORIZE_TYPE_DOC;
                sync_doc_status.SyncStatus = message.DocAuthorize;
            }

            PhoneAuthorizeResult sync_clipboard_status = new PhoneAuthorizeResult();
            if (sync_clipboard_status != null)
            {
                sync_clipboard_status.SyncType = ConstDefine.PHONE_AUTHORIZE_TYPE.PHONE_AUTHORIZE_TYPE_CLIPBOARD;
                sync_clipboard_status.SyncStatus = message.ClipboardAuthorize;

                DocSyncResult doc_sync_result = new DocSyncResult();
                if (doc_sync_result != null)
                {
                    // DocSync is a pointer that is dereferenced unconditionally, so the native
                    // snapshot must always supply a valid DocSyncResult_IPC.
                    ConstDefine.DocSyncResult_IPC data = (ConstDefine.DocSyncResult_IPC)Marshal.PtrToStructure(message.DocSync, typeof(ConstDefine.DocSyncResult_IPC));
                    doc_sync_result.CopyFromDocSyncResult_IPC(data);
                    // All three results reach subscribers in one call, which lets the UI apply doc
                    // and clipboard authorization together with the sync result.
                    OnRecvUIAuthorizeSyncEvent?.Invoke(sync_doc_status, sync_clipboard_status, doc_sync_result);
                }
            }

            UILayoutStatus layout_status = new UILayoutStatus();
            if (layout_status != null)
            {
                // LayoutStatus is another pointer in the snapshot, read into a managed
                // UILayoutStatus_IPC before it is copied.
                ConstDefine.UILayoutStatus_IPC data = (ConstDefine.UILayoutStatus_IPC)Marshal.PtrToStructure(message.LayoutStatus, typeof(ConstDefine.UILayoutStatus_IPC));
                layout_status.CopyFromUILayoutStatus_IPC(data);
                OnRecvUILayoutStatusEvent?.Invoke(layout_status);
            }
        }

        /// <summary>
        /// Handles a standalone authorization result. Unlike the sync snapshot, it fills one
        /// PhoneAuthorizeResult through its CopyFrom method.
        /// </summary>
        private void OnRecvSyncAuthorizeResult(ConstDefine.PhoneAuthorizeResult_IPC message)
        {
            PhoneAuthorizeResult result = new PhoneAuthorizeResult();
            if (result != null)
            {
                result.CopyFromSyncAuthorizeResult_IPC(message);
                OnRecvPhoneAuthorizeResultEvent?.Invoke(result);
            }
        }

        /// <summary>
        /// Forwards only the isOpen flag. Subscribers never see the rest of the
        /// AutoReocrdResult_IPC struct.
        /// </summary>
        private void OnRecvAutoRecordDocsResult(ConstDefine.AutoReocrdResult_IPC message)
        {
            OnRecvAutoRecordDocsResultEvent?.Invoke(message.isOpen);
        }

        private void OnRecvAutoRecordClipboardsResult(ConstDefine.AutoReocrdResult_IPC message)
        {
            OnRecvAutoRecordClipboardsResultEvent?.Invoke(message.isOpen);
        }

        /// <summary>
        /// Relays the count unchanged. There is no model object because the payload is already a
        /// plain number.
        /// </summary>
        private void OnRecvUpdateUiMsgNum(UInt64 num)
        {
            OnRecvUpdateMsgUiNumEvent?.Invoke(num);
        }

        private void OnRecvPerformanceStatus(ConstDefine.PerformanceStatus_IPC message)
        {
            PerformanceStatusMessage performance_status = new PerformanceStatusMessage();
            if (performance_status != null)
            {
                performance_status.CopyFromPerformanceStatus_IPC(message);
                OnRecvPerformanceStatusEvent?.Invoke(performance_status);
            }
        }

        private void OnRecvNotifyAbility(ConstDefine.NotifyAbilityMessage_IPC message)
        {
            NotifyAbilityMessage phone_status = new NotifyAbilityMessage();
            if (phone_status != null)
            {
                phone_status.CopyFromNotifyAbilityMessage_IPC(message);
                OnRecvNotifyAbilityEvent?.Invoke(phone_status);
            }
        }

        private void OnRecvMultiDeviceSync(ConstDefine.MultiDeviceSync_IPC message)
        {
            MultiDeviceSyncMessage phone_status = new MultiDeviceSyncMessage();
            if (phone_status != null)
            {
                phone_status.CopyFromMultiDeviceSyncMessage_IPC(message);
                OnRecMultiDeviceSyncEvent?.Invoke(phone_status);
            }
        }
        /// <summary>
        /// Always raises the event with a PhoneClickEnableMessage; the copy from the native struct
        /// runs before the subscriber check.
        /// </summary>
        private void OnRecvPhoneCLickEnable(ConstDefine.PhoneCLickEnable_IPC message)
        {
            PhoneClickEnableMessage phone_status = new PhoneClickEnableMessage();
            if (phone_status != null)
            {
                phone_status.CopyFromPhoneCLickEnable_IPC(message);
            }

            if (OnRecPhoneClickEnableEvent != null)
            {
                OnRecPhoneClickEnableEvent(phone_status);
            }
        }

        /// <summary>
        /// Copies the account status first, then raises the event if anyone is subscribed.
        /// </summary>
        private void OnRecvAccountStatus(ConstDefine.AccountStatus_IPC message)
        {
            AccountStatusMessage phone_status = new AccountStatusMessage();
            if (phone_status != null)
            {
                phone_status.CopyFromAccountStatus_IPC(message);
            }

            if (OnRecvAccountStatusEvent != null)
            {
                OnRecvAccountStatusEvent(phone_status);
            }
        }

        /// <summary>
        /// Relays the parameterless phone switch refresh signal to its event.
        /// </summary>
        private void OnRecvPhoneSwitchRefresh()
        {
            
            if (OnRecvPhoneSwitchRefreshEvent != null)
            {
                OnRecvPhoneSwitchRefreshEvent();
            }
        }

        private void OnRecvPhoneLocked(ConstDefine.PhoneLocked_IPC message)
        {
            PhoneLockedMessage phone_status = new PhoneLockedMessage();
            if (phone_status != null)
            {
                phone_status.CopyFromPhoneLockedMessage_IPC(message);
                OnRecPhoneLockedEvent?.Invoke(phone_status);
            }
        }
        /// <summary>
        /// Copies the new-function data before the subscriber check, the same way the audio device
        /// handler does.
        /// </summary>
        private void OnRecvMessageNewFunc(ConstDefine.MessageNewFunc_IPC message)
        {
            MessageNewFunc new_func = new MessageNewFunc();
            new_func.CopyFromMessageNewFunc_IPC(message);
            if (OnRecvMessageNewFuncEvent != null)
            {
                OnRecvMessageNewFuncEvent(new_func);
            }
        }
        #endregion

        #region push callback
        /// <summary>
        /// These fields keep each delegate reachable after StartMonitor returns. Native code holds
        /// only raw function pointers, and a delegate that is garbage-collected leaves that pointer
        /// invalid for later pushes.
        /// </summary>
        private ModeSettingCallback modeSettingCallback;
        private WndShowCallback wnd_show_callback;
        private WndCloseCallback wnd_close_callback;
        private NormalMessageCallback normal_message_callback;
        private PhoneMessageCallback phone_message_callback;
        private PhoneMessageCloseCallback phone_message_close_callback;

        private ProgressMessageCallback progress_message_callback;
        private ChartMessageCallback chart_message_callback;
        private PowerMessageCallback power_message_callback;
        private RefreshDocCallback refresh_doc_callback;
        private UpdateDocCallback update_doc_callback;
        private DocSyncResultCallback doc_sync_result_callback;
        private RefreshClipboardCallback refresh_clipboard_callback;
        private UpdateClipboardCallback update_clipboard_callback;
        private DeviceNameCallback device_name_callback;
        private PhoneStatusCallback phone_status_callback;
        private ScreenCastStatusCallback screen_cast_status_callback;
        private PadStatusCallback pad_status_callback;
        private AudioPlayDeviceCallback audio_play_device_callback;
        private RecordStatusCallback record_status_callback;
        private TipsCloseCallback tips_close_callback;
        private UISyncMessageCallback ui_sync_message_callback;
        private UISyncDocCallback ui_sync_doc_callback;
        private UISyncClipboardCallback ui_sync_clipboard_callback;
        private UISyncStatusCallback ui_sync_status_callback;
        private PhoneAuthorizeResultCallback phone_authorize_result_callback;
        private AutoRecordDocsCallback autoRecordDocsCallback;
        private AutoRecordClipboardsCallback autoRecordClipboardsCallbak;
        private UpdateMsgUiNumCallback updateMsgUiNumCallback;
        private PerformanceStatusCallback performance_status_callback;
        private NotifyAbilityCallback notify_ability_callback;
        private MultiDeviceSyncCallback multi_device_sync_callback;
        private PhoneCLickEnableCallback phone_click_enable_callback;
        private AccountStatusCallback account_status_callback;
        private PhoneSwithRefreshCallback phone_switch_refresh_callback;
        private PhoneLockedCallback phone_locked_callback;
        private MessageNewFuncCallback message_new_func_callback;
        #endregion
    }
}
