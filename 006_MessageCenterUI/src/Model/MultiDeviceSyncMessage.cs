/*
 * Copies the on or off state of multi-device sync out of its IPC struct.
 */
namespace MessageCenterUI.Model
{
    public class MultiDeviceSyncMessage
    {
        public bool MultiDeviceSync { get; set; }

        public void CopyFromMultiDeviceSyncMessage_IPC(ConstDefine.MultiDeviceSync_IPC message)
        {
            this.MultiDeviceSync = message.MultiDeviceSync;
        }
    }
}
