/*
 * Copies a device's id and display name out of its IPC struct, whose fields are named deviceId and
 * deviceName.
 */
namespace MessageCenterUI.Model
{
    public class DeviceNameMessage
    {
        public ConstDefine.DEVICE_NAME_ID DeviceId { get; set; }
        public string Name { get; set; }

        public void CopyFromDeviceName_IPC(ConstDefine.DeviceNameMessage_IPC message)
        {
            this.DeviceId = message.deviceId;
            this.Name = message.deviceName;
        }
    }
}
