using System.ComponentModel;

namespace MessageCenterUI.ViewModel
{
    /// <summary>
    /// A connected device's state for a tool button: whether it is connected and its name.
    /// Changes are announced so that bindings follow them.
    /// </summary>
    public class DeviceConnectViewModel : INotifyPropertyChanged
    {
        private bool isConnected;
        private string deviceName;

        public event PropertyChangedEventHandler PropertyChanged;

        public DeviceConnectViewModel(bool isConnected, string name)
        {
            this.isConnected = isConnected;
            this.deviceName = name;
        }

        public bool IsConnected
        {
            get
            {
                return this.isConnected;
            }
            set
            {
                this.isConnected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsConnected)));
            }
        }

        public string DeviceName
        {
            get
            {
                return this.deviceName;
            }
            set
            {
                this.deviceName = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DeviceName)));
            }
        }
    }
}
