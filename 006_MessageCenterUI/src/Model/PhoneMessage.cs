namespace MessageCenterUI.Model
{
    /// <summary>
    /// A phone notification. Only its tip header is read; the tip lists leave phone tips out.
    /// </summary>
    public class PhoneMessage : TipsBase
    {
        public void CopyFromPhoneMessage_IPC(ConstDefine.PhoneMessage_IPC message)
        {
            CopyTipsBase(message.Guid, message.GuidDes, message.Timestamp, message.Level, message.Type, message.ShowMode);
        }
    }
}
