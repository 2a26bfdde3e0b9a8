/*
 * Acts as a lazily created single instance that subscribes to IPCHelper's receive events and
 * re-raises each one as an event of its own. Close pushes are turned into a guid for removal, and
 * a full resync becomes a clear followed by one refresh per tip. Views subscribe to these events
 * through GetInstance. Replies go the other way through SetUIReply, which logs the reply and hands
 * it to CommonTools.
 */
using MessageCenterUI.Common;
using MessageCenterUI.Model;
using System;

namespace MessageCenterUI.ViewModel
{
    /// <summary>
    /// Relays the tip, power, count and new-function pushes to the view, and the user's tip
    /// actions to the service. Events are raised on the thread the push arrives on.
    /// </summary>
    public class MessageVM
    {
        /// <summary>
        /// Built by the first GetInstance call and returned on every later call.
        /// </summary>
        private static MessageVM instance = null;

        public delegate void RefreshTipsEventHandler(TipsBase message);
        public event RefreshTipsEventHandler RefreshTipsEvent;
        public delegate void RemoveTipsEventHandler(string guid);
        public event RemoveTipsEventHandler RemoveTipsEvent;
        public delegate void ClearTipsEventHandler();
        public event ClearTipsEventHandler ClearTipsEvent;
        public delegate void RefreshPowerEventHandler(PowerMessage message_power);
        public event RefreshPowerEventHandler RefreshPowerEvent;
        public delegate void RefreshNewFuncEventHandler(MessageNewFunc new_func);
        public event RefreshNewFuncEventHandler RefreshNewFuncEvent;
        public delegate void UpdateMsgNumEventHandler(UInt64 num);
        public event UpdateMsgNumEventHandler UpdateMsgNumEvent;

        public static MessageVM GetInstance()
        {
            if (instance == null)
            {
                instance = new MessageVM();
            }

            return instance;
        }

        /// <summary>
        /// Only GetInstance constructs this class, so the IPC handlers below are attached once for
        /// the single instance.
        /// </summary>
        MessageVM()
        {
            // Normal, progress and phone tips all go out through RefreshTipsEvent, so a listener
            // tells them apart by the TipsBase subtype it receives.
            IPCHelper.GetInstance().OnRecvNormalMessageEvent += message => RefreshTipsEvent?.Invoke(message);
            IPCHelper.GetInstance().OnRecvProgressMessageEvent += message => RefreshTipsEvent?.Invoke(message);
            IPCHelper.GetInstance().OnRecvPhoneMessageEvent += message => RefreshTipsEvent?.Invoke(message);
            // The two close pushes carry different types: a phone tip is removed by its Guid and a
            // closed tip by its GuidDes.
            IPCHelper.GetInstance().OnRecvPhoneMessageCloseEvent += message => RemoveTipsEvent?.Invoke(message.Guid);
            IPCHelper.GetInstance().OnRecvTipsCloseEvent += close_tips => RemoveTipsEvent?.Invoke(close_tips.GuidDes);
            IPCHelper.GetInstance().OnRecvRefreshMessageEvent += MessageVM_OnRecvRefreshMessageEvent;
            IPCHelper.GetInstance().OnRecvPowerMessageEvent += message_power => RefreshPowerEvent?.Invoke(message_power);
            // The count arrives as an unsigned 64-bit number and is passed on unchanged.
            IPCHelper.GetInstance().OnRecvUpdateMsgUiNumEvent += num => UpdateMsgNumEvent?.Invoke(num);
            IPCHelper.GetInstance().OnRecvMessageNewFuncEvent += new_func => RefreshNewFuncEvent?.Invoke(new_func);
        }

        /// <summary>
        /// A resync replaces every tip: listeners see one clear, then the normal and the progress
        /// tips one by one.
        /// </summary>
        void MessageVM_OnRecvRefreshMessageEvent(IPCHelper.ListRefreshMessage message_items)
        {
            // Clear comes first so that listeners rebuild from empty, and all normal tips come
            // before all progress tips. Example: two normal tips and one progress tip give clear,
            // normal, normal, progress.
            ClearTipsEvent?.Invoke();
            foreach (NormalMessage item in message_items.normalItems)
            {
                RefreshTipsEvent?.Invoke(item);
            }
            foreach (ProgressMessage item in message_items.progressItems)
            {
                RefreshTipsEvent?.Invoke(item);
            }
        }

        public void SetUIReply(string guid, ConstDefine.REPLY_EVENT reply_event, string para = "")
        {
            // Logs the guid, the event and the parameter before sending; para defaults to an empty
            // string.
            LogTools.LOGGER_DEBUG("SetUIReply guid:" + guid + " reply_event:" + reply_event.ToString() + " para:" + para);
            CommonTools.SendTipsReply(guid, reply_event, para);
        }
    }
}
