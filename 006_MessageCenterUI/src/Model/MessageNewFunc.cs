/*
 * Holds one new-function notice copied out of its IPC struct: its key, title and content, and
 * whether it has been read.
 */
namespace MessageCenterUI.Model
{
    public class MessageNewFunc
    {
        public bool IsRead { get; set; }
        public string Key { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }

        public void CopyFromMessageNewFunc_IPC(ConstDefine.MessageNewFunc_IPC message)
        {
            this.IsRead = message.IsRead;
            this.Key = message.Key;
            this.Title = message.Title;
            this.Content = message.Content;
        }
    }
}
