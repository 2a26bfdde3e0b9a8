/*
 * Mirrors the main window's menu state: UILayoutStatus holds one UIMenuStatus per menu and copies
 * each from the matching part of the layout IPC record. The menu objects are created once and
 * filled in place, so references to them stay valid across updates.
 */
namespace MessageCenterUI.Model
{
    /// <summary>
    /// One menu of the main window: whether it is the chosen one and whether it carries news.
    /// </summary>
    public class UIMenuStatus
    {
        public bool IsChoose { get; set; }
        public bool IsNew { get; set; }

        public void CopyFromUIMenuStatus_IPC(ConstDefine.UIMenuStatus_IPC message)
        {
            this.IsChoose = message.IsChoose;
            this.IsNew = message.IsNew;
        }
    }

    public class UILayoutStatus
    {
        public UIMenuStatus MenuMessage { get; set; } = new UIMenuStatus();
        public UIMenuStatus MenuDoc { get; set; } = new UIMenuStatus();
        public UIMenuStatus MenuClipboard { get; set; } = new UIMenuStatus();
        public UIMenuStatus MenuComputerMessage { get; set; } = new UIMenuStatus();
        public UIMenuStatus MenuPhoneMessage { get; set; } = new UIMenuStatus();

        /// <summary>
        /// Updates the five menu objects in place rather than replacing them; each copy takes only
        /// IsChoose and IsNew.
        /// </summary>
        public void CopyFromUILayoutStatus_IPC(ConstDefine.UILayoutStatus_IPC message)
        {
            this.MenuMessage.CopyFromUIMenuStatus_IPC(message.MenuMessage);
            this.MenuDoc.CopyFromUIMenuStatus_IPC(message.MenuDoc);
            this.MenuClipboard.CopyFromUIMenuStatus_IPC(message.MenuClipboard);
            this.MenuComputerMessage.CopyFromUIMenuStatus_IPC(message.MenuComputerMessage);
            this.MenuPhoneMessage.CopyFromUIMenuStatus_IPC(message.MenuPhoneMessage);
        }
    }
}
