/*
 * Process-wide singleton that keeps clipboard history messages in a dictionary keyed by each
 * message's Date and republishes adds, removals and clears to UI subscribers through events. IPC
 * refresh, add and remove events from IPCHelper update the dictionary. A refresh replaces the
 * whole set by clearing and then adding each item. SetUIReply handles UI requests, removing or
 * clearing locally and then forwarding the reply through CommonTools. A lock guards the
 * dictionary, and the events are raised after it is released.
 */
using MessageCenterUI.Common;
using MessageCenterUI.Model;
using System;
using System.Collections.Generic;


namespace MessageCenterUI.ViewModel
{
    public class ClipboardVM
    {
        /// <summary>
        /// Created on the first GetInstance call; the constructor has no access modifier, so it is
        /// private and this is the only way to create an instance.
        /// </summary>
        private static ClipboardVM instance = null;

        public delegate void AddClipboardEventHandler(ClipboardMessage clipboard);
        public event AddClipboardEventHandler AddClipboardEvent;
        public delegate void RemoveClipboardEventHandler(string key);
        public event RemoveClipboardEventHandler RemoveClipboardEvent;
        public delegate void ClearClipboardEventHandler();
        public event ClearClipboardEventHandler ClearClipboardEvent;
        public static ClipboardVM GetInstance()
        {
            if (instance == null)
            {
                instance = new ClipboardVM();
            }

            return instance;
        }
        /// <summary>
        /// Keyed by ClipboardMessage.Date; the same string is the key in IPC remove events and the
        /// para of a remove reply.
        /// </summary>
        Dictionary<string, ClipboardMessage> messages = new Dictionary<string, ClipboardMessage>();
        private object locker = new object();
        ClipboardVM()
        {
            // IPC events are handled only after GetInstance has been called once, since the
            // subscription happens here.
            IPCHelper.GetInstance().OnRecvRefreshClipboardEvent += ClipboardVM_OnRecvRefreshClipboardEvent;
            IPCHelper.GetInstance().OnRecvAddClipboardEvent += ClipboardVM_OnRecvAddClipboardEvent;
            IPCHelper.GetInstance().OnRecvRemoveClipboardEvent += ClipboardVM_OnRecvRemoveClipboardEvent;
        }

        public void SetUIReply(ConstDefine.CLIPBOARD_REPLY_EVENT reply_event, string para = "")
        {
            LogTools.LOGGER_DEBUG("SetUIReply reply_event:" + reply_event.ToString() + " para:" + para);
            switch (reply_event)
            {
                case ConstDefine.CLIPBOARD_REPLY_EVENT.CLIPBOARD_REPLY_EVENT_REMOVE:
                    {
                        //增加剪贴板删除回调功能
                       lock (locker)
                       {
                           // The close-tips message is sent while the entry still exists, because
                           // Remove deletes the message that holds the Guid.
                           if(messages.ContainsKey(para))
                           {
                                CommonTools.SendUICloseTips(messages[para].Guid);
                           }
                       }
                       
                       Remove(para);
                       break;
                    }

                case ConstDefine.CLIPBOARD_REPLY_EVENT.CLIPBOARD_REPLY_EVENT_CLEAR:
                    // The clear goes to the other side before the local dictionary is emptied.
                    CommonTools.SendClipboardClear();
                    Clear();
                    break;
                default:
                    break;
            }
            // The reply is forwarded for every event, including unmatched ones.
            CommonTools.SendClipboardReply(reply_event, para);
            
        }

        void Clear()
        {
            lock (locker)
            {
                messages.Clear();
            }

            // Raised after the lock is released, so subscriber code never runs while holding
            // locker.
            if (ClearClipboardEvent != null)
            {
                ClearClipboardEvent();
            }
        }

        bool Remove(string key)
        {
            bool ret = false;
            lock (locker)
            {
                if (messages.ContainsKey(key))
                {

                    messages.Remove(key);
                    ret = true;
                }
                else
                {
                    LogTools.LOGGER_DEBUG("key:" + key + " is not exist");
                }
            }

            // Fires even when the key was missing, so subscribers also see removals of unknown
            // keys; only the return value tells the two cases apart.
            if (RemoveClipboardEvent != null)
            {
                RemoveClipboardEvent(key);
            }

            return ret;
        }

        bool Add(ClipboardMessage clipboard)
        {
            bool ret = false;
            lock (locker)
            {
                // A duplicate Date keeps the first message in the dictionary, yet
                // AddClipboardEvent below still fires with the new one.
                if (!messages.ContainsKey(clipboard.Date))
                {

                    messages.Add(clipboard.Date, clipboard);
                    ret = true;
                }
                else
                {
                    LogTools.LOGGER_DEBUG("clipboard.Date:" + clipboard.Date + " is already exist");
                }
            }

            if (AddClipboardEvent != null)
            {
                AddClipboardEvent(clipboard);
            }

            return ret;
        }

        void ClipboardVM_OnRecvRemoveClipboardEvent(string key)
        {
            this.Remove(key);
        }
        void ClipboardVM_OnRecvAddClipboardEvent(ClipboardMessage message)
        {
            this.Add(message);
        }




        void ClipboardVM_OnRecvRefreshClipboardEvent(List<ClipboardMessage> clipboard_items)
        {
            // A refresh raises ClearClipboardEvent and then one AddClipboardEvent for each item;
            // with three items that share a Date, one is stored but three add events fire.
            this.Clear();
            foreach (var item in clipboard_items)
            {
                this.Add(item);
            }
        }

    }
}
