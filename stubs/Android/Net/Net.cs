// Stand-in for Android's connectivity service (Android.Net): the network state is the device's Host.IsConnected.
using Android.Runtime;

namespace Android.Net
{
    public enum ConnectivityType { Mobile = 0, Wifi = 1 }

    public class ConnectivityManager : Java.Lang.Object
    {
        // The device's one network is Wi-Fi; there is no mobile data.
        public NetworkInfo ActiveNetworkInfo => Host.IsConnected ? new NetworkInfo(true) : null;
        public NetworkInfo GetNetworkInfo(ConnectivityType type) => new NetworkInfo(type == ConnectivityType.Wifi && Host.IsConnected);
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public NetworkInfo(bool connected) { IsConnected = connected; }
        public bool IsConnected { get; }
        public bool IsRoaming => false;
    }
}
