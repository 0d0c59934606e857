/*
 * Drives the alarm detail screen through text commands (Run) against a scripted server (Server)
 * and asserts on the text dumps of the screen that come back. Each test signs in and opens one
 * list row through Open, then checks the views, the menu, the toasts and the paged history list.
 * Setting Server.Failing makes matching server calls fail, as the asserted toasts show, until it
 * is set back to null. Pushed ties a server-side change to the app receiving it, so the screen is
 * read only after the update has landed.
 */
using System;
using System.Threading.Tasks;
using VelmeNia.BuildingSecurity.Mobile.Models;
using Xunit;

namespace AlarmManager.Tests
{
    /// <summary>The alarm detail screen, opened from a row of the alarm list (rows by time:
    /// 0 a5, 1 a1 Pending, 2 a2, 3 a3 Acknowledged with 65 history entries, 4 a4, 5 a6).</summary>
    public class AlarmDetailTests : AppTest
    {
        /// <summary>
        /// The ids of rows 1, 2 and 3 of the list; Pushed matches the pushed alarm on them.
        /// </summary>
        private static readonly Guid A1 = new Guid("a1000000-0000-4000-8000-000000000001");
        private static readonly Guid A2 = new Guid("a2000000-0000-4000-8000-000000000002");
        private static readonly Guid A3 = new Guid("a3000000-0000-4000-8000-000000000003");
        /// <summary>
        /// The whole history-failure toast, shared by every test that makes the alarm history fail.
        /// </summary>
        private const string HistoryFailed = "toast: Could not get the alarm history. Try again or contact your administrator.";

        /// <summary>Runs the command, then looks again (up to 5 s) until the screen holds the
        /// text, for what comes after a server answer with no progress HUD; returns all screens.</summary>
        private string RunUntil(string command, string text)
        {
            // The loop below checks the concatenated dumps, so text seen in any earlier dump also
            // ends the wait.
            var screens = Run(command);
            // At most 10 extra waits of 0.5 s, which gives the 5 s limit; it stops at the first
            // dump holding the text and does not fail if the text never comes.
            for (var i = 0; i < 10 && !screens.Contains(text); i++)
            {
                screens += Run("wait 0.5");
            }
            return screens;
        }

        /// <summary>Signs in and, once the list has loaded, opens the alarm of the row and waits
        /// for its display options.</summary>
        private string Open(int row)
        {
            SignInOnDevice();
            // Waiting on the bottom priority bar waits for the display options, since that bar is
            // the last view of a loaded detail layout.
            var screen = RunUntil("row alarm_list " + row, "AlarmDetailPriorityIndicatorBottom");
            // StartsWith checks the first dump, the one right after the tap: the Details tab
            // (marked *) is selected.
            Assert.StartsWith("activity: AlarmDetailActivity\nup: home\ntabs: 0 \"Details\" * | 1 \"History\"\n", screen);
            return screen;
        }

        /// <summary>The a3 time (07:40 +01:00) moved by some minutes, as the screen writes it.</summary>
        private static string A3Time(int minutes)
        {
            // For example, A3Time(-25) is 07:15 on 14 March 2025. The month name and AM/PM marker
            // come from the current culture, which is the same one the app runs under.
            return new DateTimeOffset(2025, 3, 14, 7, 40, 0, TimeSpan.FromHours(1)).AddMinutes(minutes).ToString("d MMMM yyyy h:mm tt");
        }

        /// <summary>Does what the action makes the server do, then waits until the app has got
        /// the pushed alarm and returns the screen.</summary>
        private async Task<string> Pushed(Guid alarm, Action action)
        {
            // The wait for the push is taken before the action runs, so a fast push cannot arrive
            // unobserved.
            var pushed = Next<Alarm>(AlarmListActivity.MobileClient.SubscribeForAlarmUpdates, a => a.Id == alarm);
            action();
            await pushed;
            return Run("screen");
        }

        /// <summary>The views of history row n.</summary>
        private static string Row(string screen, int n)
        {
            // LastIndexOf picks the row from the newest dump when screens were concatenated. The
            // trailing newline keeps "[1]" from matching "[10]".
            var start = screen.LastIndexOf("  [" + n + "]\n", StringComparison.Ordinal);
            Assert.True(start >= 0, "no row " + n);
            // Searching from start + 3 skips this row's own marker. The last row runs to the end
            // of the text, including any lines after the list.
            var end = screen.IndexOf("  [", start + 3, StringComparison.Ordinal);
            return screen.Substring(start, (end < 0 ? screen.Length : end) - start);
        }

        [Fact]
        public void DetailShowsTheAlarmWithThePriorityColourOfItsRange()
        {
            // Row 3 is a3. Its priority 240 falls in a range whose colour is given to both bars.
            var screen = Open(3);
            Assert.Contains("LinearLayout alarmDetailView\n" +
                            "  SurfaceView AlarmDetailPriorityIndicatorTop bg=#FFD32F2F\n" +
                            "  TextView AlarmDetailAlarmDescriptionText \"Fire panel trouble - Level 2\"\n" +
                            "  TextView AlarmDetailAlarmStateText \"Acknowledged\"\n" +
                            "  TextView AlarmDetailSourceStateText \"Active\"\n" +
                            "  TextView AlarmDetailDateText \"" + A3Time(0) + "\"\n" +
                            "  TextView AlarmDetailPriorityNumberText \"240 - Critical\"\n" +
                            "  TextView AlarmDetailCategoryText \"Fire\"\n" +
                            "  SurfaceView AlarmDetailPriorityIndicatorBottom bg=#FFD32F2F\n", screen);
        }

        [Fact]
        public void PriorityLineWithoutCategoryNameAndNoBarsWhenOptionsFailOrNoneCoversThePriority()
        {
            // With an empty category name, the priority line shows just the number, without " -
            // Critical".
            Server.Data.AlarmDisplayOptions[0].CategoryName = "";
            Assert.Contains("AlarmDetailPriorityNumberText \"240\"\n", Open(3));

            // Going back to the list means the next row tap opens the screen again and fetches the
            // options again.
            Run("menu home");
            Server.Failing = "alarmdisplayoptions";
            // The toast follows a server answer, so the test polls for it.
            var screen = RunUntil("row alarm_list 3", "toast: Could not get the alarm display options.");
            Assert.Contains("toast: Could not get the alarm display options.", screen);
            Assert.Contains("AlarmDetailAlarmDescriptionText \"Fire panel trouble - Level 2\"", screen);
            Assert.Contains("AlarmDetailPriorityNumberText \"\"", screen);
            // With no options, neither the top nor the bottom bar is drawn.
            Assert.DoesNotContain("AlarmDetailPriorityIndicator", screen);

            Run("menu home");
            Server.Failing = null;
            // A lower limit of 250 leaves 240 outside every range, so the screen looks as it does
            // when the options fail, but without a toast.
            Server.Data.AlarmDisplayOptions[0].LowerLimit = 250;
            screen = Run("row alarm_list 3");
            Assert.Contains("AlarmDetailAlarmDescriptionText \"Fire panel trouble - Level 2\"", screen);
            Assert.Contains("AlarmDetailPriorityNumberText \"\"", screen);
            Assert.DoesNotContain("AlarmDetailPriorityIndicator", screen);
        }

        [Fact]
        public async Task MenuOffersWhatTheAlarmAllowsAndEachStepReachesTheServer()
        {
            // a1 is Pending, so Acknowledge is the only menu item.
            Assert.Contains("menu: AckAlarmDetailMenuItem \"Acknowledge\"\n", Open(1));

            var screen = await Pushed(A1, () => Run("menu AckAlarmDetailMenuItem"));
            Assert.Contains("AlarmDetailAlarmStateText \"Acknowledged\"", screen);
            // Once acknowledged, the menu swaps to Respond and Complete.
            Assert.Contains("menu: RespondAlarmDetailMenuItem \"Respond\", CompleteAlarmDetailMenuItem \"Complete\"\n", screen);

            Assert.Contains("dialog: \"Select a response\"", Run("menu RespondAlarmDetailMenuItem"));
            // Picking response 0 fills the edit box with its text before OK sends it.
            Assert.Contains("EditText responseText \"Guard dispatched\"", Run("row listView 0"));
            screen = await Pushed(A1, () => Run("tap okButton"));
            Assert.DoesNotContain("dialog:", screen);
            Assert.Contains("AlarmDetailAlarmStateText \"Responding\"", screen);

            screen = await Pushed(A1, () => Run("menu CompleteAlarmDetailMenuItem"));
            Assert.Contains("AlarmDetailAlarmStateText \"Completed\"", screen);
            // A completed alarm has no menu line at all.
            Assert.DoesNotContain("menu:", screen);
        }

        [Fact]
        public async Task FailedActionsShowTheirToastAndLeaveTheMenu()
        {
            Open(3);
            // This matches the action calls and, as the later comment notes, the history path.
            Server.Failing = "api/v1/alarms/";
            const string respondAndComplete = "menu: RespondAlarmDetailMenuItem \"Respond\", CompleteAlarmDetailMenuItem \"Complete\"\n";

            // Response row 1 is chosen, then OK sends it and fails.
            Run("menu RespondAlarmDetailMenuItem", "row listView 1");
            var screen = Run("tap okButton");
            Assert.Contains("toast: Could not respond to the alarm.", screen);
            // After a failed action the menu is unchanged, so the user can try again.
            Assert.Contains(respondAndComplete, screen);
            screen = Run("menu CompleteAlarmDetailMenuItem");
            Assert.Contains("toast: Could not complete the alarm.", screen);
            Assert.Contains(respondAndComplete, screen);

            // The update's history reload fails too (its path is under alarms/).
            screen = await Pushed(A3, () => Server.ChangeAlarm(A3, state: AlarmState.Pending));
            Assert.Contains(HistoryFailed, screen);
            // The pushed state still updates the screen while the history reload fails, so the
            // menu follows the new Pending state.
            Assert.Contains("menu: AckAlarmDetailMenuItem \"Acknowledge\"\n", screen);
            screen = Run("menu AckAlarmDetailMenuItem");
            Assert.Contains("toast: Could not acknowledge the alarm.", screen);
            Assert.Contains("menu: AckAlarmDetailMenuItem \"Acknowledge\"\n", screen);
        }

        [Fact]
        public async Task PushedUpdateOfThisAlarmOnlyRefreshesTheScreen()
        {
            Open(1);
            var before = Run("tab 1");
            // a1 starts with a single history entry.
            Assert.Contains("ListView AlarmDetailHistoryListView rows=1\n", before);

            var screen = await Pushed(A2, () => Server.ChangeAlarm(A2, state: AlarmState.Acknowledged));
            // An update for another alarm leaves this screen byte for byte the same, apart from
            // the vibration line.
            Assert.Equal(before, screen.Replace("vibrations: 1\n", ""));
            Assert.Contains("vibrations: 1\n", screen);

            screen = await Pushed(A1, () => Server.ChangeAlarm(A1, state: AlarmState.Acknowledged));
            // The update for this alarm reloads the history. The newest entry is row 0 and holds
            // the new state.
            Assert.Contains("ListView AlarmDetailHistoryListView rows=2\n", screen);
            Assert.Contains("textViewState \"Acknowledged\"", Row(screen, 0));
            Assert.Contains("menu: RespondAlarmDetailMenuItem \"Respond\", CompleteAlarmDetailMenuItem \"Complete\"\n", screen);
            Assert.Contains("AlarmDetailAlarmStateText \"Acknowledged\"", Run("tab 0"));
        }

        [Fact]
        public void HistoryPagesOnScrollingToTheLastRow()
        {
            Open(3);
            var screen = Run("tab 1");
            // The first page holds 50 of a3's 65 entries.
            Assert.Contains("ListView AlarmDetailHistoryListView rows=50\n", screen);
            Assert.Equal("  [1]\n" +
                         "    TextView textViewAlarmTimestamp \"" + A3Time(-1) + "\"\n" +
                         "    TextView textViewState \"Responding\"\n" +
                         "    TextView textViewStatus \"Active\"\n" +
                         "    TextView textViewResponse \"Checked, reading 2\"\n" +
                         "    TextView textViewOperatorName \"Night Shift\"\n", Row(screen, 1));

            // Scrolling to the last row fetches the remaining 15, so 50 + 15 = 65. The loop polls
            // because the page comes from the server.
            screen = RunUntil("scroll AlarmDetailHistoryListView", "rows=65");
            Assert.Contains("ListView AlarmDetailHistoryListView rows=65\n", screen);
            // Rows 49 and 50 straddle the page boundary, and their times keep descending across
            // it.
            Assert.Contains(A3Time(-25), Row(screen, 49));
            Assert.Contains(A3Time(-26), Row(screen, 50));
            Assert.Contains(A3Time(-33), Row(screen, 64));
            // With all entries loaded, a further scroll adds nothing.
            Assert.Contains("rows=65\n", Run("scroll AlarmDetailHistoryListView"));
        }

        [Fact]
        public void FailedHistoryLoadsShowTheirToastAndKeepTheList()
        {
            Open(3);
            Server.Failing = "alarmhistory";
            var screen = Run("tab 1");
            Assert.Contains(HistoryFailed, screen);
            // A failed first load leaves an empty list, and scrolling an empty list fetches
            // nothing.
            Assert.Contains("rows=0\n", screen);
            Assert.Contains("rows=0\n", Run("scroll AlarmDetailHistoryListView"));
            Server.Failing = null;
            // Leaving the History tab and coming back loads page one again.
            Assert.Contains("rows=50\n", Run("tab 0", "tab 1"));

            // A failed next page keeps the cursor: the next scroll gets the page.
            Server.Failing = "alarmhistory";
            screen = RunUntil("scroll AlarmDetailHistoryListView", HistoryFailed);
            Assert.Contains(HistoryFailed, screen);
            Assert.Contains("rows=50\n", screen);
            Server.Failing = null;
            Assert.Contains("rows=65\n", RunUntil("scroll AlarmDetailHistoryListView", "rows=65"));

            // A failed reload keeps the rows shown, and scrolling them fetches nothing.
            Server.Failing = "alarmhistory";
            screen = Run("tab 0", "tab 1");
            Assert.Contains(HistoryFailed, screen);
            // The 65 rows loaded earlier stay on screen after the failed reload.
            Assert.Contains("rows=65\n", screen);
            Assert.Contains("rows=65\n", Run("scroll AlarmDetailHistoryListView"));
        }

        [Fact]
        public async Task UpStopsTheUpdatesAndTheListShowsTheConnectionBar()
        {
            Open(3);
            Server.SendSourceServerDisconnect();
            // The disconnect arrives without a command, so the test waits in 5 s steps until the
            // bar shows.
            Assert.Contains("LinearLayout disconnectionBar", RunUntil("wait 5", "disconnectionBar"));

            var screen = Run("menu home");
            // Up returns to the list, which keeps showing the bar.
            Assert.StartsWith("activity: AlarmListActivity\n", screen);
            Assert.Contains("LinearLayout disconnectionBar", screen);

            // A closed detail screen would reload the history and show this failure.
            Server.Failing = "alarmhistory";
            screen = await Pushed(A3, () => Server.ChangeAlarm(A3, state: AlarmState.Responding));
            // One vibration shows that the list received the push. No toast shows that no history
            // reload ran for the closed screen.
            Assert.Contains("vibrations: 1\n", screen);
            Assert.DoesNotContain("toast:", screen);

            // Back closes it the same way.
            Server.Failing = null;
            RunUntil("row alarm_list 3", "AlarmDetailPriorityIndicatorBottom");
            // Back also returns to the list, and the push below must again raise no toast.
            Assert.StartsWith("activity: AlarmListActivity\n", Run("back"));
            Server.Failing = "alarmhistory";
            screen = await Pushed(A3, () => Server.ChangeAlarm(A3, state: AlarmState.Acknowledged));
            Assert.DoesNotContain("toast:", screen);
        }
    }
}
