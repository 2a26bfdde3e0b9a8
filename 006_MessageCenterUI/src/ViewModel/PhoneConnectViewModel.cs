/*
 * Gives phone connection state its own type; all behaviour is inherited.
 */
namespace MessageCenterUI.ViewModel
{
    public class PhoneConnectViewModel : DeviceConnectViewModel
    {
        public PhoneConnectViewModel(bool isConnected, string name) : base(isConnected, name)
        {
        }
    }
}
