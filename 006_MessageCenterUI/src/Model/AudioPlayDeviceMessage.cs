/*
 * Copies the sound output device out of its IPC message; the value has the same type that
 * ModeSetBlurWindow.SetAudioPlayDevice takes.
 */
namespace MessageCenterUI.Model
{
    public class AudioPlayDeviceMessage
    {
        public ConstDefine.AudioPlayDevice Device { get; set; }

        public void CopyFromAudioPlayDeviceMessageIPC(ConstDefine.AudioPlayDeviceIPCMessage message)
        {
            this.Device = message.Device;
        }
    }
}
