// Stand-in for Mono.Android's Android.OS and Android.Net: Bundle, the vibrator and the connectivity
// manager of the stand-in device.
using Android.StandIn;

namespace Android.OS
{
	public sealed class Bundle : Java.Lang.Object { }

	public class Vibrator : Java.Lang.Object
	{
		readonly Device _device;
		internal Vibrator(Device device) { _device = device; }
		public void Vibrate(long milliseconds) => _device.Vibrate();
	}
}

namespace Android.Net
{
	public class ConnectivityManager : Java.Lang.Object
	{
		readonly Device _device;
		internal ConnectivityManager(Device device) { _device = device; }

		// The active network, or null while the device's network is off.
		public NetworkInfo ActiveNetworkInfo => _device.NetworkConnected ? new NetworkInfo() : null;
	}

	public class NetworkInfo : Java.Lang.Object
	{
		internal NetworkInfo() { }
		public bool IsConnected => true;
	}
}
