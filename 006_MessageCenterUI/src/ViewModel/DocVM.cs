using MessageCenterUI.Common;
using MessageCenterUI.Model;
using System.Collections.Generic;

namespace MessageCenterUI.ViewModel
{
    /// <summary>
    /// Relays the recent-document pushes to the view, and the user's document actions to the
    /// service. Events are raised on the thread the push arrives on.
    /// </summary>
    public class DocVM
    {
        private static DocVM instance = null;

        public delegate void AddDocEventHandler(DocMessage doc);
        public event AddDocEventHandler AddDocEvent;
        public delegate void RemoveDocEventHandler(int index);
        public event RemoveDocEventHandler RemoveDocEvent;
        public delegate void UpdateDocEventHandler(DocMessage doc);
        public event UpdateDocEventHandler UpdateDocEvent;
        public delegate void ClearDocEventHandler();
        public event ClearDocEventHandler ClearDocEvent;

        /// <summary>
        /// Lazy singleton with no locking; creating it also subscribes to IPC events once.
        /// </summary>
        public static DocVM GetInstance()
        {
            if (instance == null)
            {
                instance = new DocVM();
            }

            return instance;
        }

        DocVM()
        {
            IPCHelper.GetInstance().OnRecvRefreshDocEvent += DocVM_OnRecvRefreshDocEvent;
            IPCHelper.GetInstance().OnRecvAddDocEvent += doc => AddDocEvent?.Invoke(doc);
            IPCHelper.GetInstance().OnRecvRemoveDocEvent += index => RemoveDocEvent?.Invoke(index);
            IPCHelper.GetInstance().OnRecvUpdateDocProgressEvent += doc => UpdateDocEvent?.Invoke(doc);
        }

        /// <summary>
        /// A refresh replaces everything: listeners see one clear, then one add per item.
        /// </summary>
        void DocVM_OnRecvRefreshDocEvent(List<DocMessage> doc_items)
        {
            ClearDocEvent?.Invoke();
            foreach (DocMessage item in doc_items)
            {
                AddDocEvent?.Invoke(item);
            }
        }

        public void SetUIReply(ConstDefine.DOC_REPLY_EVENT reply_event, string para = "")
        {
            LogTools.LOGGER_DEBUG("SetUIReply reply_event:" + reply_event.ToString() + " para:" + para);
            CommonTools.SendDocReply(reply_event, para);
        }
    }
}
