/*
 * Drives the signed-in alarm list through device console commands and checks the screen text that
 * each command prints. Each test signs in with SignInOnDevice, issues commands through Run,
 * changes alarms or the link through Server, and asserts on substrings of the returned screen.
 * Until polls for changes the server pushes later, while InOrder and Row pick out row order and
 * single row blocks from that text. The list starts with the six alarms whose descriptions are A1
 * to A6, and Id builds their ids for server-side changes. The traces below show pink bells on
 * pending alarms, blue once acknowledged and grey after a response.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using VelmeNia.BuildingSecurity.Mobile.Exceptions;
using VelmeNia.BuildingSecurity.Mobile.Utility;
using VelmeNia.BuildingSecurity.Mobile.Models;
using Xunit;

namespace AlarmManager.Tests
{
    /// <summary>The alarm list's jobs after sign-in, on the stand-in device against the stand-in server.</summary>
    public class AlarmListTests : AppTest
    {
        /// <summary>
        /// Descriptions of the six alarms on the list after sign-in; tests find them as quoted text
        /// in the screen.
        /// </summary>
        const string A1 = "Door forced open - Main Entrance", A2 = "Door held open - Loading Dock", A3 = "Fire panel trouble - Level 2",
                     A4 = "Reader offline - Server Room", A5 = "Invalid badge - Lobby Turnstile", A6 = "Tamper - Parking Gate";

        /// <summary>
        /// Repeats n in the first and last groups, so Id(5) gives
        /// a5000000-0000-4000-8000-000000000005; only a one-digit n keeps both groups at the
        /// lengths Guid.Parse accepts.
        /// </summary>
        static Guid Id(int n) => Guid.Parse("a" + n + "000000-0000-4000-8000-00000000000" + n);

        /// <summary>Prints the screen until it matches (the device is still when each print comes).</summary>
        string Until(Func<string, bool> match, int seconds = 10)
        {
            var clock = Stopwatch.StartNew();
            // The screen is read once before any wait, so a match already showing returns at once.
            var screen = Run("screen");
            while (!match(screen) && clock.Elapsed.TotalSeconds < seconds) screen = Run("wait 0.5");
            // On timeout the last screen becomes the failure message, so the output shows what the
            // device last printed.
            Assert.True(match(screen), screen);
            return screen;
        }

        static void InOrder(string screen, params string[] texts)
        {
            // Each text is searched with its quotes, so it counts only as a whole quoted value;
            // IndexOf gives only its first occurrence.
            var at = texts.Select(t => screen.IndexOf("\"" + t + "\"", StringComparison.Ordinal)).ToList();
            // Passes only when every text was found and the positions already ascend; positions
            // 40, 120, 90 fail because sorting them changes the sequence.
            Assert.True(at.All(i => i >= 0) && at.SequenceEqual(at.OrderBy(i => i)), screen);
        }

        static string Row(string screen, int n)
        {
            var start = screen.IndexOf("[" + n + "]", StringComparison.Ordinal);
            var end = screen.IndexOf("[" + (n + 1) + "]", start, StringComparison.Ordinal);
            // The last row has no next marker, so its block ends where the footer buttons begin;
            // with six rows, Row(screen, 5) ends at "Button footer".
            return start < 0 ? "" : screen.Substring(start, (end < 0 ? screen.IndexOf("Button footer", start, StringComparison.Ordinal) : end) - start);
        }

        [Fact]
        public void ListShowsTabsWithCountsAndNewestRowsFirst()
        {
            var screen = SignInOnDevice();
            Assert.Contains("activity: AlarmListActivity", screen);
            // The asterisk marks the selected tab; the counts are six alarms, three pending and
            // two critical.
            Assert.Contains("tabs: 0 \"All (6)\" * | 1 \"Pending (3)\" | 2 \"Critical (2)\"", screen);
            // Expected order on the All tab, with A5 at the top.
            InOrder(screen, A5, A1, A2, A3, A4, A6);
            // Matches the first row's whole block across line breaks: A5 with a pink bell, its
            // time, and the source "Active".
            Assert.Contains("img=@drawable/circle bg=@drawable/bell_pink_not_selected\n        TextView AlarmTime \"14 March 2025 8:20 AM\"\n" +
                            "        TextView AlarmSource \"Active\"\n        TextView AlarmDescription \"" + A5 + "\"", screen);
            // Rows count from zero, so row 3 is A3 and row 4 is A4 in the order above.
            Assert.Contains("bg=@drawable/bell_blue_not_selected", Row(screen, 3));
            Assert.Contains("bg=@drawable/bell_grey_not_selected", Row(screen, 4));

            // Critical keeps only A1 and A3.
            screen = Run("tab 2");
            Assert.Contains("rows=2", screen);
            InOrder(screen, A1, A3);
            // Pending keeps A5, A1 and A2 in the same order as on All.
            screen = Run("tab 1");
            Assert.Contains("rows=3", screen);
            InOrder(screen, A5, A1, A2);
        }

        [Fact]
        public void SearchFiltersRowsAndCountsAndClearingRestoresTheTab()
        {
            SignInOnDevice();
            // DOOR finds both door alarms despite the case; the tab counts are recounted over the
            // matches only: two in All, both pending, and one (A1) critical.
            var screen = Run("search DOOR");
            Assert.Contains("tabs: 0 \"All (2)\" * | 1 \"Pending (2)\" | 2 \"Critical (1)\"", screen);
            Assert.Contains("rows=2", screen);
            InOrder(screen, A1, A2);

            // A filter run with no text shows the tab unfiltered.
            var list = Device.Current;
            // Calls the adapter's filter directly with null text, on the UI thread because it
            // changes the list's views.
            list.RunOnUiThread(() => ((AlarmsAdapter)list.FindViewById<Android.Widget.ListView>(Resource.Id.alarm_list).Adapter).Filter.InvokeFilter(null));
            // The screen is printed again so it reflects the filter that just ran.
            screen = Run("screen");
            Assert.Contains("tabs: 0 \"All (6)\" * | 1 \"Pending (3)\" | 2 \"Critical (2)\"", screen);
            Assert.Contains("rows=6", screen);

            // A search command without text clears the query and gives the same full counts as the
            // null filter.
            screen = Run("search");
            Assert.Contains("tabs: 0 \"All (6)\" * | 1 \"Pending (3)\" | 2 \"Critical (2)\"", screen);
            Assert.Contains("rows=6", screen);
        }

        [Fact]
        public void SearchResultsComeNewestFirstWithTheirButtonsAndCountsOverAllAlarms()
        {
            SignInOnDevice();
            // The new alarm's description also contains "door", so it joins the search results.
            Server.Execute("raise 50 Door Door sensor fault - Annex");
            // Waits until the pushed alarm has reached the list, so the search runs over seven
            // alarms.
            Until(s => s.Contains("All (7)"));
            // The new alarm sorts above A1 and A2, and the lower-case query still matches.
            InOrder(Run("search door"), "Door sensor fault - Annex", A1, A2);

            // Only A6 matches, and it is not pending, so Ack All is disabled while Complete All
            // stays enabled.
            var screen = Run("search tamper");
            Assert.Contains("Button footer_ack_btn \"Ack All\" disabled", screen);
            Assert.Contains("Button footer_complete_btn \"Complete All\" color", screen);

            // After clearing, switching to Pending and searching again, the Pending tab stays
            // selected while the counts still cover all alarms: A6 is counted once under All and
            // in neither other tab.
            screen = Run("search", "tab 1", "search tamper");
            Assert.Contains("tabs: 0 \"All (1)\" | 1 \"Pending (0)\" * | 2 \"Critical (0)\"", screen);
        }

        [Fact]
        public void TappingTheStatusIconSelectsTheAlarmAndRetargetsTheButtons()
        {
            var screen = SignInOnDevice();
            // With nothing selected, each footer button is labelled for all shown alarms.
            Assert.Contains("Button footer_ack_btn \"Ack All\" color", screen);
            Assert.Contains("Button footer_respond_btn \"Respond All\" color", screen);
            Assert.Contains("Button footer_complete_btn \"Complete All\" color", screen);

            // Tapping row 0's status icon selects A5, tinting the row and filling its circle pink.
            screen = Run("rowtap alarm_list 0 AlarmStatus");
            Assert.Contains("RelativeLayout AlarmItem bg=#FFE6EBF4\n        ImageButton AlarmStatus img=@drawable/pink_filled_circle", Row(screen, 0));
            // Unselected rows keep the empty circle.
            Assert.Contains("img=@drawable/circle", Row(screen, 1));
            // With only pending A5 selected, Ack is enabled while Respond and Complete are greyed
            // out.
            Assert.Contains("Button footer_ack_btn \"Ack Selected\" color=#FF000000", screen);
            Assert.Contains("Button footer_respond_btn \"Respond Selected\" disabled color=#FF808080", screen);
            Assert.Contains("Button footer_complete_btn \"Complete Selected\" disabled", screen);

            // Adding row 3 (A3, already acknowledged) enables Respond Selected.
            screen = Run("rowtap alarm_list 3 AlarmStatus");
            Assert.Contains("img=@drawable/blue_filled_circle", Row(screen, 3));
            Assert.Contains("Button footer_respond_btn \"Respond Selected\" color", screen);

            // Tapping both icons again deselects them, and the buttons return to their All labels.
            screen = Run("rowtap alarm_list 0 AlarmStatus", "rowtap alarm_list 3 AlarmStatus");
            Assert.DoesNotContain("filled_circle", screen);
            Assert.Contains("Button footer_respond_btn \"Respond All\" color", screen);

            // On Pending, where all three shown alarms are pending, only Ack All is enabled.
            screen = Run("tab 1");
            Assert.Contains("Button footer_ack_btn \"Ack All\" color", screen);
            Assert.Contains("Button footer_respond_btn \"Respond All\" disabled", screen);
            Assert.Contains("Button footer_complete_btn \"Complete All\" disabled", screen);
        }

        [Fact]
        public void AcknowledgeRespondAndCompleteActOnTheSelectedOrOnAllShown()
        {
            SignInOnDevice();
            // Acknowledges the selected A5 only; the pushed change lowers Pending from 3 to 2.
            Run("rowtap alarm_list 0 AlarmStatus", "tap footer_ack_btn");
            var screen = Until(s => s.Contains("Pending (2)"));
            // A5 keeps row 0 and turns blue, so acknowledging does not move the row.
            Assert.Contains("bg=@drawable/bell_blue_not_selected", Row(screen, 0));
            Assert.Contains("bg=@drawable/bell_pink_not_selected", Row(screen, 1));

            // After the switch to Pending the footer acts on every shown alarm, so A1 and A2 are
            // acknowledged and Pending falls to 0.
            Run("rowtap alarm_list 0 AlarmStatus", "tab 1", "tap footer_ack_btn");
            screen = Until(s => s.Contains("Pending (0)"));
            Assert.Contains("rows=0", screen);

            // Back on All, row 3 is A3; Respond opens the response dialog with OK disabled until
            // text is present.
            screen = Run("tab 0", "rowtap alarm_list 3 AlarmStatus", "tap footer_respond_btn");
            Assert.Contains("dialog: \"Select a response\"", screen);
            Assert.Contains("Button okButton \"OK\" disabled", screen);
            // The dialog lists the predefined responses in the order the server returns them.
            InOrder(screen, "Guard dispatched", "False alarm", "Maintenance informed", "Police called");
            // Picking a response copies its text into the field and enables OK.
            screen = Run("row listView 3");
            Assert.Contains("EditText responseText \"Police called\"", screen);
            Assert.Contains("Button okButton \"OK\"\n", screen);
            // With no text after the field name, the field is emptied and OK is disabled again.
            screen = Run("type responseText ");
            Assert.Contains("Button okButton \"OK\" disabled", screen);
            // The typed text is sent as the response; the dialog closes and A3 turns grey once the
            // push arrives.
            Run("type responseText Guard on site", "tap okButton");
            screen = Until(s => Row(s, 3).Contains("bell_grey"));
            Assert.DoesNotContain("dialog:", screen);

            // Complete All on Critical completes A1 and A3; completed alarms leave the list, so
            // All drops from 6 to 4.
            Run("tab 2", "tap footer_complete_btn");
            screen = Until(s => s.Contains("Critical (0)"));
            Assert.Contains("All (4)", screen);
            Assert.Contains("rows=0", screen);
        }

        [Fact]
        public async Task AFailedActionShowsItsToastAndKeepsTheRows()
        {
            SignInOnDevice();
            // With the server stopped, each action call fails.
            await Server.StopAsync();
            var screen = Run("tap footer_ack_btn");
            Assert.Contains("toast: Could not acknowledge the alarms. Check the connection to the server.", screen);
            screen = Run("tap footer_complete_btn");
            Assert.Contains("toast: Could not complete the alarms. Check the connection to the server.", screen);
            // OK is enabled only after a response is chosen, so row 0 of the dialog is picked
            // first.
            screen = Run("tap footer_respond_btn", "row listView 0", "tap okButton");
            Assert.Contains("toast: Could not respond to the alarms. Check the connection to the server.", screen);
            // None of the failed actions removes a row.
            Assert.Contains("rows=6", screen);
        }

        [Fact]
        public void PullToRefreshReloadsTheList()
        {
            SignInOnDevice();
            // Without pushes, the server-side changes that follow reach the list only through a
            // manual reload.
            AlarmListActivity.MobileClient.DestroyExistingMessageProcessingClient(); // the app misses the pushes from here on
            Server.ChangeAlarm(Id(5), state: AlarmState.Completed);
            Server.RaiseAlarm(230, "Intrusion", "Window broken - Lab");
            // Before the reload, the screen still shows the completed A5.
            Assert.Contains(A5, Run("screen"));

            // The reload drops A5 and adds the new alarm, so All stays at 6 while Critical rises
            // from 2 to 3.
            var screen = Run("refresh swipeLayout");
            Assert.Contains("tabs: 0 \"All (6)\" * | 1 \"Pending (3)\" | 2 \"Critical (3)\"", screen);
            Assert.DoesNotContain(A5, screen);
            InOrder(screen, "Window broken - Lab", A1, A2, A3, A4, A6);
            // The refreshing indicator is off once the reload has finished.
            Assert.DoesNotContain("refreshing", screen);
        }

        [Fact]
        public async Task AnEmptyOrFailedReloadKeepsTheList()
        {
            SignInOnDevice();
            AlarmListActivity.MobileClient.DestroyExistingMessageProcessingClient();
            // With all six completed, the reload returns no alarms, and the rows already shown
            // remain.
            for (var n = 1; n <= 6; n++) Server.ChangeAlarm(Id(n), state: AlarmState.Completed);
            var screen = Run("refresh swipeLayout");
            Assert.Contains("rows=6", screen);
            Assert.DoesNotContain("refreshing", screen);

            // With the server stopped the reload fails, and the rows and counts still remain.
            await Server.StopAsync();
            screen = Run("refresh swipeLayout");
            Assert.Contains("tabs: 0 \"All (6)\" *", screen);
            Assert.Contains("rows=6", screen);
            Assert.DoesNotContain("refreshing", screen);
        }

        [Fact]
        public void ANewAlarmAppearsWithCountsAndVibration()
        {
            SignInOnDevice();
            // Priority 230 lies in the Critical range 200 to 255 that the server reports, and the
            // alarm is new and pending, so All, Pending and Critical each rise by one.
            Server.Execute("raise 230 Intrusion Window broken - Lab");
            var screen = Until(s => s.Contains("All (7)"));
            Assert.Contains("tabs: 0 \"All (7)\" * | 1 \"Pending (4)\" | 2 \"Critical (3)\"", screen);
            // The new alarm takes the top row with a pink bell.
            Assert.Contains("bell_pink_not_selected", Row(screen, 0));
            Assert.Contains("Window broken - Lab", Row(screen, 0));
            // One new alarm gives exactly one vibration.
            Assert.Equal(1, Device.Vibrations);
        }

        [Fact]
        public void TheDisconnectionBarShowsTheTimeAndItsCloseButtonHidesIt()
        {
            SignInOnDevice();
            Server.SendSourceServerDisconnect();
            var screen = Until(s => s.Contains("disconnectionBar"));
            // The time shows one or two hour digits, then minutes and AM or PM.
            Assert.Matches("Connection to the server lost. Last update at \\d{1,2}:\\d\\d [AP]M. Sign in again to reconnect.", screen);
            // Tapping the element addressed as #2 removes the bar from the screen.
            Assert.DoesNotContain("disconnectionBar", Run("tap #2"));
        }

        [Theory]
        [InlineData("network off")]
        [InlineData("server stopped")]
        [InlineData("heartbeat off")]
        public async Task TheDisconnectionBarShowsOnEveryKindOfLostLink(string cause)
        {
            SignInOnDevice();
            if (cause == "network off") Run("network off");
            if (cause == "server stopped") await Server.StopAsync();
            if (cause == "heartbeat off") Server.Heartbeats = false;
            // The lost heartbeat case may wait up to 45 seconds; the other causes get the usual
            // 10.
            var screen = Until(s => s.Contains("disconnectionBar"), cause == "heartbeat off" ? 45 : 10);
            Assert.Contains("Connection to the server lost. Last update at", screen);
        }

        [Fact]
        public async Task AnUnauthorizedCallLeadsToSignin()
        {
            // A 401 on any call of the app's process, here while its own hub stays up: the closed
            // list takes no more pushes.
            SignInOnDevice();
            // A second client signs in with the same account and signs out, and its next call
            // fails as unauthorized.
            var other = await SignIn(ApplicationName.AlarmManager);
            await other.Signout();
            await Assert.ThrowsAsync<AuthenticationRequiredException>(() => other.GetAlarms());
            Until(s => s.Contains("activity: SigninActivity"));
            // The subscription is made before the raise, so awaiting it proves a push arrived
            // while the list, now closed, did not vibrate.
            var pushed = Next<Alarm>(AlarmListActivity.MobileClient.SubscribeForAlarmUpdates);
            Server.Execute("raise 230 Intrusion Window broken - Lab");
            await pushed;
            Assert.DoesNotContain("vibrations:", Run("screen"));

            SignInOnDevice();
            // Ending every session makes the next reload fail as unauthorized, which brings the
            // app back to sign-in.
            Server.Execute("endsessions");
            Run("refresh swipeLayout");
            Assert.Contains("activity: SigninActivity", Until(s => s.Contains("SigninActivity")));
        }

        [Fact]
        public async Task SignOutEndsTheSessionAndReturnsToAFilledSignin()
        {
            SignInOnDevice();
            // Signing out from the menu returns to sign-in with the user and server fields filled
            // in.
            var screen = Run("menu AlarmMenuLogout");
            Assert.Contains("activity: SigninActivity", screen);
            Assert.Contains("EditText userName \"operator\"", screen);
            Assert.Contains("EditText serverName \"localhost\"", screen);
            // The app's own client has lost its session, so its next call throws.
            await Assert.ThrowsAsync<AuthenticationRequiredException>(() => AlarmListActivity.MobileClient.GetAlarms());
        }

        [Fact]
        public void BackLeavesForTheHomeScreenAndOpenReturnsToTheList()
        {
            SignInOnDevice();
            // Back leaves the app; opening it again returns to the list with all six rows.
            Assert.Contains("home screen", Run("back"));
            var screen = Run("open");
            Assert.Contains("activity: AlarmListActivity", screen);
            Assert.Contains("rows=6", screen);
        }
    }
}
