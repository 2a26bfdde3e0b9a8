namespace MessageCenterUI.Model
{
    public class CloseTipsMessage
    {
        /// <summary>
        /// The Guid of the tip to close.
        /// </summary>
        public string GuidDes { get; set; }

        public void CopyFromTipsCloseUpdate_IPC(ConstDefine.TipsCloseUpdate_IPC message)
        {
            this.GuidDes = message.GuidDes;
        }
    }
}
