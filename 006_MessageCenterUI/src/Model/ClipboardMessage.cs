namespace MessageCenterUI.Model
{
    /// <summary>
    /// A clipboard history entry. Date is the entry's key, "yyyyMMddHHmmssfff" as sent, and a
    /// removal names the entry by it.
    /// </summary>
    public class ClipboardMessage
    {
        public string Guid { get; set; }
        public string Date { get; set; }
        public ConstDefine.CLIPBOARD_ITEM_TYPE ItemType { get; set; }
        public string Body { get; set; }

        public void CopyFromClipboardMessage_IPC(ConstDefine.ClipboardMessage_IPC message)
        {
            this.Guid = message.Guid;
            this.Date = message.Date;
            this.ItemType = message.ItemType;
            this.Body = message.Body;
        }

        public void CopyFromClipboardUpdate_IPC(ConstDefine.ClipboardUpdate_IPC message)
        {
            this.Guid = message.Guid;
            this.Date = message.Date;
            this.ItemType = message.ItemType;
            this.Body = message.Body;
        }
    }
}
