// The stand-in phone (no Android counterpart): starts AlarmManager's launcher activity on the stand-in
// device and runs the device console on stdin/stdout.
// Usage: Device [data folder]   (default: $DEVICE_DATA, else ~/.standin-device)
using System;
using System.Reflection;
using Android.StandIn;

using (var device = new Device(args.Length > 0 ? args[0] : null))
{
	device.StartLauncher(Assembly.Load("AlarmManager"));
	device.RunConsole(Console.In, Console.Out);
}
