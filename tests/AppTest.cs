using System;
using System.IO;
using System.Threading.Tasks;
using Android.StandIn;
using Xunit;

namespace AlarmManager.Tests
{
    /// <summary>Starts the stand-in server, then the app from its launcher activity on a new
    /// stand-in device with an empty data folder; afterwards drops the app's hub connection and
    /// stops both.</summary>
    public abstract class AppTest : ServerTest, IAsyncLifetime
    {
        protected readonly string DataFolder = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N"));

        protected Device Device { get; private set; }

        protected void StartApp()
        {
            Device = new Device(DataFolder);
            Device.StartLauncher(typeof(SigninActivity).Assembly);
        }

        public new async Task InitializeAsync()
        {
            await base.InitializeAsync();
            StartApp();
        }

        public new async Task DisposeAsync()
        {
            Device?.Dispose();
            AlarmListActivity.MobileClient?.DestroyExistingMessageProcessingClient();
            await base.DisposeAsync();
            if (Directory.Exists(DataFolder))
            {
                Directory.Delete(DataFolder, true);
            }
        }

        /// <summary>Runs device console commands one after another and returns the last screen.</summary>
        protected string Run(params string[] commands)
        {
            var screen = "";
            foreach (var command in commands)
            {
                screen = Device.Run(command);
                Assert.DoesNotContain("crash:", screen);
            }
            return screen;
        }

        /// <summary>Signs in from the sign-in screen as a user would (the path field is left as
        /// shown unless a path is given); on the alarm list it then waits for the app's live
        /// channels.</summary>
        protected string SignInOnDevice(string user = "operator", string password = "operator1", string server = "localhost", string path = null)
        {
            var screen = Run("type userName " + user, "type password " + password, "type serverName " + server,
                             path == null ? "screen" : ("type webuiPath " + path).TrimEnd(), "tap Go");
            if (screen.Contains("tabs:"))
            {
                // What the server pushes reaches the list only once its channels are subscribed;
                // a heartbeat on the app's own client shows that they are.
                Live(AlarmListActivity.MobileClient).GetAwaiter().GetResult();
            }
            return screen;
        }
    }
}
