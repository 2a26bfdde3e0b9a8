/*
 * Gives pad extension state its own type; all behaviour is inherited.
 */
namespace MessageCenterUI.ViewModel
{
    public class PadExtensionViewModel : DeviceConnectViewModel
    {
        public PadExtensionViewModel(bool isConnected, string name) : base(isConnected, name)
        {
        }
    }
}
