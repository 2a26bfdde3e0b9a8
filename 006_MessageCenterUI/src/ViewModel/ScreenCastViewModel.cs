/*
 * Gives screen-cast state its own type, adding nothing to DeviceConnectViewModel.
 */
namespace MessageCenterUI.ViewModel
{
    public class ScreenCastViewModel : DeviceConnectViewModel
    {
        public ScreenCastViewModel(bool isConnected, string name) : base(isConnected, name)
        {
        }
    }
}
