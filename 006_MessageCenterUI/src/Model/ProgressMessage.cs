/*
 * A progress tip: CopyFromProgressMessage_IPC fills the shared tip header through TipsBase, turns
 * the close options' pointer block into strings, and copies the title, content, progress value and
 * click action as they were sent.
 */
using System.Collections.Generic;

namespace MessageCenterUI.Model
{
    public class ProgressMessage : TipsBase
    {
        public List<string> CloseOption { get; set; } = new List<string>();
        public string TitleIcon { get; set; }
        public string TitleTxt { get; set; }
        public string ContentTxt { get; set; }
        public uint Process { get; set; }
        public ConstDefine.ACTION_AFTER_CLICK ActionItem { get; set; }

        public void CopyFromProgressMessage_IPC(ConstDefine.ProgressMessage_IPC message)
        {
            CopyTipsBase(message.Guid, message.GuidDes, message.Timestamp, message.Level, message.Type, message.ShowMode);
            // Only the first CloseOptionLength pointers are read, each as a UTF-16 string; a
            // length of zero gives an empty list.
            this.CloseOption = ReadStrings(message.CloseOption, message.CloseOptionLength);
            this.TitleIcon = message.TitleIcon;
            this.TitleTxt = message.TitleTxt;
            this.ContentTxt = message.ContentTxt;
            this.Process = message.Process;
            this.ActionItem = message.ActionItem;
        }
    }
}
