/*
 * Drives the launcher screen on the device against the in-process server and reads the screen text
 * that Run and SignInOnDevice return: which field is focused, toasts, progress and the current
 * activity. Fields typed in one Run stay for the next, and a restart through Device.Dispose and
 * StartApp shows what the app saved: the field values, and the password in the account store.
 * SessionHelper.OnActivityResume and SigninActivity.GetUserIdentifier are called directly on the
 * UI thread, with the resume test waiting on a heartbeat to know the client is signed in and
 * subscribed again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AndroidHelper;
using VelmeNia.BuildingSecurity.Mobile;
using Xunit;

namespace AlarmManager.Tests
{
    /// <summary>Signing in from the launcher activity, and the AndroidHelper jobs the app does
    /// not call: re-sign-in on resume and the user identifier.</summary>
    public class SigninTests : AppTest
    {
        /// <summary>Runs the function on the device's UI thread and returns its result.</summary>
        private static Task<T> OnUiThread<T>(Android.App.Activity activity, Func<T> function)
        {
            // Running continuations asynchronously keeps the awaiting test from resuming on the
            // device's UI thread inside SetResult.
            var result = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            activity.RunOnUiThread(() => result.SetResult(function()));
            return result.Task;
        }

        [Fact]
        public void EmptyFieldsWrongPasswordMissingPermissionAndUnknownPathAreRefused()
        {
            // An empty field takes the focus and nothing is sent: no progress, no toast.
            foreach (var (fill, focused) in new[] {
                         ("screen", "userName \"\""), ("type userName operator", "password \"\""), ("type password operator1", "serverName \"\"") })
            {
                // Typed fields persist between passes, so each pass fills one more field: after
                // typing the user name, the empty password takes the focus, and so on.
                var refused = Run(fill, "tap Go");
                Assert.Contains("EditText " + focused + " focused", refused);
                Assert.DoesNotContain("progress:", refused);
                Assert.DoesNotContain("toast:", refused);
            }

            // The user name and password typed above remain; only the password is replaced and the
            // server filled in.
            var screen = Run("type password wrong", "type serverName localhost", "tap Go");
            Assert.Contains("toast: The user name or password is not correct.", screen);
            // A known user with the right password but without permission for the app.
            screen = SignInOnDevice("doorman", "doorman1");
            Assert.Contains("toast: You do not have permission to use Alarm Manager.", screen);
            // An unknown web UI path gives the communication toast and leaves the sign-in screen
            // in place with no progress showing.
            screen = SignInOnDevice(path: "/nowhere");
            Assert.Contains("toast: Could not communicate with the server.", screen);
            Assert.StartsWith("activity: SigninActivity", screen);
            Assert.DoesNotContain("progress:", screen);
        }

        [Fact]
        public void SuccessSavesFieldsAndPasswordAndOpensTheAlarmList()
        {
            // No password is stored before the first successful sign-in.
            Assert.Null(AccountStoreHelper.GetPasswordForUsername(Device.Current, "operator"));
            // The path field left empty signs in on the default path.
            var screen = SignInOnDevice(path: "");
            Assert.StartsWith("activity: AlarmListActivity", screen);
            Assert.Contains("\"All (6)\" *", screen);

            // The hub connection is dropped before the device is disposed and the app started
            // again.
            AlarmListActivity.MobileClient.DestroyExistingMessageProcessingClient();
            Device.Dispose();
            StartApp();
            screen = Run("screen");
            // The trailing newline pins each whole value: user, server and path come back, while
            // the password field is empty and takes the focus.
            Assert.Contains("EditText userName \"operator\"\n", screen);
            Assert.Contains("EditText password \"\" focused\n", screen);
            Assert.Contains("EditText serverName \"localhost\"\n", screen);
            Assert.Contains("EditText webuiPath \"\"\n", screen);
            Assert.Equal("operator1", AccountStoreHelper.GetPasswordForUsername(Device.Current, "operator"));

            // A changed password replaces the saved one; another user has none.
            Server.Data.Users[0].Password = "operator2";
            // The server now expects operator2, so signing in with it succeeds and replaces the
            // stored password.
            Assert.StartsWith("activity: AlarmListActivity", SignInOnDevice(password: "operator2"));
            // Looking up "Operator" with a capital finds the password saved for "operator".
            Assert.Equal("operator2", AccountStoreHelper.GetPasswordForUsername(Device.Current, "Operator"));
            Assert.Null(AccountStoreHelper.GetPasswordForUsername(Device.Current, "doorman"));
        }

        [Fact]
        public async Task OnActivityResumeUnsubscribesSignsInAgainAndSubscribes()
        {
            // Signed in with an empty path, so the saved path is empty too.
            Assert.Contains("\"All (6)\" *", SignInOnDevice(path: ""));
            var activity = Device.Current;
            // The single session is ended at the server, so resuming has to sign in again.
            Assert.Equal(1, Server.EndAllSessions());

            var actions = new List<string>();
            var client = SessionHelper.MobileClient;
            // The subscribe action registers Next's handler for heartbeats, so the wait ends with
            // the first heartbeat after the new sign-in.
            await Next<DateTimeOffset>(onHeartbeat => activity.RunOnUiThread(() => SessionHelper.OnActivityResume(
                activity,
                () => actions.Add("unsubscribe"),
                () => {
                    actions.Add("subscribe");
                    client.SubscribeForHeartbeatChannelPushedUpdates(onHeartbeat);
                })));

            // Unsubscribe runs before subscribe.
            Assert.Equal(new[] { "unsubscribe", "subscribe" }, actions);
            // The resumed client reads the six alarms again.
            Assert.Equal(6, (await client.GetAlarms()).Data.Count);
            Assert.StartsWith("activity: AlarmListActivity", Run("screen"));

            // A restarted app resumes before any sign-in has made a client: nothing to sign in.
            client.DestroyExistingMessageProcessingClient();
            Device.Dispose();
            StartApp();
            // No client yet, as after a restart before any sign-in.
            SessionHelper.MobileClient = null;
            var signin = Device.Current;
            actions.Clear();
            signin.RunOnUiThread(() => SessionHelper.OnActivityResume(signin, () => actions.Add("unsubscribe"), () => actions.Add("subscribe")));
            Assert.StartsWith("activity: SigninActivity", Run("screen"));
            // Only the unsubscribe action ran, and the app is on the sign-in screen.
            Assert.Equal(new[] { "unsubscribe" }, actions);
        }

        [Fact]
        public async Task GetUserIdentifierGivesUserAtHost()
        {
            // Taken before signing in, since the current activity then becomes the alarm list.
            var signin = (SigninActivity)Device.Current;
            Assert.StartsWith("activity: AlarmListActivity", SignInOnDevice());
            // The identifier joins the user name and the server name with "@".
            Assert.Equal("operator@localhost", await OnUiThread(signin, signin.GetUserIdentifier));
        }
    }
}
