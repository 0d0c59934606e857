/*
 * Exercises the client library directly against the server set up by ServerTest, with no device
 * involved. Each test signs in a client for one application and account, calls its methods and
 * checks their results. Subscription tests create the waiting task with Next, which completes on
 * the first pushed value that passes its filter, before the action that causes the push. Live then
 * waits until the client's channels carry pushes. The fixed ids name records the server holds at
 * start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VelmeNia.BuildingSecurity.Mobile;
using VelmeNia.BuildingSecurity.Mobile.Enum;
using VelmeNia.BuildingSecurity.Mobile.Exceptions;
using VelmeNia.BuildingSecurity.Mobile.Models;
using VelmeNia.BuildingSecurity.Mobile.Utility;
using Xunit;

namespace AlarmManager.Tests
{
    /// <summary>The jobs of the client library (003), used as a library against the stand-in server.</summary>
    public class ClientJobsTests : ServerTest
    {
        /// <summary>
        /// Ids of records the server starts with: alarms A1 and A3 and the cardholder John; the
        /// door identifiers are strings because the door calls take strings.
        /// </summary>
        private static readonly Guid A1 = Guid.Parse("a1000000-0000-4000-8000-000000000001");
        private static readonly Guid A3 = Guid.Parse("a3000000-0000-4000-8000-000000000003");
        private static readonly Guid John = Guid.Parse("b1000000-0000-4000-8000-000000000001");
        private const string MainEntrance = "d1000000-0000-4000-8000-000000000001";
        private const string ServerRoom = "d3000000-0000-4000-8000-000000000003";

        [Fact]
        public async Task SigninChecksPathAndPasswordAndSignoutEndsTheSession()
        {
            var client = NewClient(ApplicationName.AlarmManager);
            // A path the server does not serve reports ServerNotFound, while a wrong password
            // reports Unauthorized; neither keeps the same client from signing in next.
            Assert.Equal(SigninStatus.ServerNotFound, (await client.Signin("operator", "operator1", "localhost", "/no-such-path")).Status);
            Assert.Equal(SigninStatus.Unauthorized, (await client.Signin("operator", "wrong", "localhost")).Status);
            var result = await client.Signin("operator", "operator1", "localhost");
            Assert.Equal(SigninStatus.Authorized, result.Status);
            Assert.Equal("Olivia Operator", result.User.FullName);
            Assert.Contains("CanViewAlarmMonitor", result.User.Permissions);
            Assert.NotEmpty((await client.GetAlarms()).Data);

            // Signout reports true and ends the session, so the next call throws
            // AuthenticationRequiredException.
            Assert.True(await client.Signout());
            await Assert.ThrowsAsync<AuthenticationRequiredException>(() => client.GetAlarms());
        }

        [Fact]
        public async Task AlarmsComeWithPredefinedResponsesAndDisplayOptions()
        {
            var client = await SignIn(ApplicationName.AlarmManager);
            var alarms = await client.GetAlarms();
            // The same six alarms the app shows on its All tab.
            Assert.Equal(6, alarms.Count);
            var a1 = alarms.Data.Single(a => a.Id == A1);
            // Comparing one tuple checks description, priority and state in a single assertion.
            Assert.Equal(("Door forced open - Main Entrance", 220, AlarmState.Pending), (a1.Description, a1.Priority, a1.AlarmState));
            Assert.Equal(new[] { "Guard dispatched", "False alarm", "Maintenance informed", "Police called" }, await client.GetPredefinedResponses());
            var critical = (await client.GetAlarmDisplayOptions()).Single(o => o.CategoryName == "Critical");
            // A1's priority 220 lies inside this 200 to 255 range, consistent with A1 showing on
            // the app's Critical tab.
            Assert.Equal((200, 255, "#D32F2F"), (critical.LowerLimit, critical.UpperLimit, critical.Color));
        }

        [Fact]
        public async Task AcknowledgeRespondAndCompleteArePushedToSubscribers()
        {
            var client = await SignIn(ApplicationName.AlarmManager);
            // pushed(state) begins waiting for A1's next push in that state; each waiter is
            // created before the call that triggers its push.
            Func<AlarmState, Task<Alarm>> pushed = state => Next<Alarm>(client.SubscribeForAlarmUpdates, a => a.Id == A1 && a.AlarmState == state);
            var acknowledged = pushed(AlarmState.Acknowledged);
            // Waits until the subscription carries pushes before the first action.
            await Live(client);
            var alarms = (await client.GetAlarms()).Data;

            // The answers are read in the order the alarms were sent: A1 first, then A3.
            var answers = (await client.AcknowledgeAlarms(new List<Alarm> { alarms.Single(a => a.Id == A1), alarms.Single(a => a.Id == A3) })).ToList();
            Assert.Null(answers[0].Error);
            Assert.NotNull(answers[1].Error); // a3 is acknowledged already
            // The pushed A1, now acknowledged, is passed to the next call.
            var a1 = await acknowledged;
            var responding = pushed(AlarmState.Responding);
            Assert.Null((await client.RespondToAlarms(new[] { a1 }, "Guard dispatched")).Single().Error);
            a1 = await responding;
            var completed = pushed(AlarmState.Completed);
            Assert.Null((await client.CompleteAlarms(new List<Alarm> { a1 })).Single().Error);
            Assert.True((await completed).IsCompleted);
            // Completed alarms no longer come back from GetAlarms.
            Assert.DoesNotContain((await client.GetAlarms()).Data, a => a.Id == A1);
        }

        [Fact]
        public async Task HistoryPagesFollowTheCursorToTheEnd()
        {
            var client = await SignIn(ApplicationName.AlarmManager);
            var entries = new List<AlarmHistoryEntry>();
            AlarmHistoryResponse page = null;
            do
            {
                var last = page?.LastElement;
                // The first call passes nulls; each later one continues after the previous page's
                // last entry, given by its timestamp and id.
                page = await client.GetAlarmHistoryEntry(A3, last?.AlarmTimestamp, last?.Id, records: 15);
                entries.AddRange(page.Data);
            } while (!page.IsEnd && entries.Count < 100);

            // 65 distinct entries in pages of 15 means four full pages (60) and a final page of 5,
            // which the Count check confirms.
            Assert.Equal(65, entries.Select(e => e.Id).Distinct().Count());
            // Entries across all pages run newest first with no break in the order.
            Assert.Equal(entries.OrderByDescending(e => e.AlarmTimestamp).Select(e => e.Id), entries.Select(e => e.Id));
            Assert.Equal(5, page.Count);
        }

        [Fact]
        public async Task GetDoorsListsOnlyDoorsByName()
        {
            var client = await SignIn(ApplicationName.DoorControl, "doorman", "doorman1");
            var doors = (await client.GetDoors()).ToList();
            // Only doors come back, sorted by name, which puts Main Entrance at index 2.
            Assert.Equal(new[] { "Loading Dock", "Lobby Turnstile", "Main Entrance", "Server Room" }, doors.Select(d => d.Name));
            Assert.Equal(MainEntrance, doors[2].Identifier);
        }

        [Fact]
        public async Task DoorListShowsStateAndColourAndGetsPushedStatuses()
        {
            var client = await SignIn(ApplicationName.DoorControl, "doorman", "doorman1");
            Task<IEnumerable<Door>> listed = null;
            // GetDoorList is started inside the subscribe delegate, so its update callback is the
            // one Next waits on, and listed keeps the task it returns.
            var pushed = Next<ItemInstanceStatus>(onUpdate => listed = client.GetDoorList(onUpdate), s => s.ItemId == MainEntrance);
            var doors = (await listed).ToList();
            Assert.Equal((DoorStateEnum.ConsolidatedLockedAndClosed, "Locked and closed", "Green"),
                         (doors[2].DoorState, doors[2].DoorStatus, doors[2].SecurityColor));
            // Index 0 is Loading Dock, which starts forced open and red.
            Assert.Equal((DoorStateEnum.ConsolidatedForcedOpen, "Red"), (doors[0].DoorState, doors[0].SecurityColor));

            await Live(client);
            // Unlocking with a second argument puts the door into override, and that status is
            // pushed with the enum's name as StateId and its number as StateValue.
            await client.UnlockDoor(MainEntrance, 5);
            var status = await pushed;
            Assert.Equal((nameof(DoorStateEnum.ConsolidatedOverride), (int?)DoorStateEnum.ConsolidatedOverride), (status.StateId, status.StateValue));
        }

        [Fact]
        public async Task DoorCommandsChangeTheDoorStates()
        {
            var client = await SignIn(ApplicationName.DoorControl, "doorman", "doorman1");
            // In name order: Loading Dock, Lobby Turnstile, Main Entrance, Server Room.
            Func<Task<DoorStateEnum[]>> states = async () => (await client.GetDoorList()).Select(d => d.DoorState).ToArray();

            await client.UnlockDoor(MainEntrance);
            // Unlocking without a second argument leaves the door unlocked and closed.
            Assert.Equal(DoorStateEnum.ConsolidatedUnlockedAndClosed, (await states())[2]);
            await client.UnlockDoor(ServerRoom, 15);
            await client.LockDoor(MainEntrance);
            // Server Room, unlocked with a second argument, is in override; locking returns Main
            // Entrance to locked and closed, and the other two keep their starting states.
            Assert.Equal(new[] { DoorStateEnum.ConsolidatedForcedOpen, DoorStateEnum.ConsolidatedUnlockedAndClosed,
                                 DoorStateEnum.ConsolidatedLockedAndClosed, DoorStateEnum.ConsolidatedOverride }, await states());
            await client.UnlockAllDoors();
            // The all-door commands put every door, the forced-open one included, into a single
            // state.
            Assert.All(await states(), s => Assert.Equal(DoorStateEnum.ConsolidatedUnlocked, s));
            await client.LockAllDoors();
            Assert.All(await states(), s => Assert.Equal(DoorStateEnum.ConsolidatedLockedAndClosed, s));
        }

        [Fact]
        public async Task CardholderDetailImageAndBadge()
        {
            var client = await SignIn(ApplicationName.IdViewer, "doorman", "doorman1");
            var john = await client.GetCardHolderDetail(John);
            Assert.Equal(("John", "Smith", "E-1001"), (john.FirstName, john.LastName, john.EmployeeIdentifier));
            var image = await client.GetCardHolderImage(John);
            // Decodes the Base64 image text and compares its first four bytes with the start of
            // the PNG signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, Convert.FromBase64String(image.Base64PngImage).Take(4));
            var badge = await client.GetBadgeInfo("1001", "Headquarters");
            // Looking up badge 1001 at that site returns John's cardholder id with facility code
            // 12.
            Assert.Equal((john.CardholderIdentifier, "1001", 12), (badge.CardholderIdentifier, badge.BadgeNumber, badge.FacilityCode));
            // An unknown cardholder id throws the library's general exception.
            await Assert.ThrowsAsync<BuildingSecurityMobileException>(() => client.GetCardHolderDetail(Guid.NewGuid()));
        }

        [Fact]
        public async Task AccessMessagesReachCardholderSubscribers()
        {
            var client = await SignIn(ApplicationName.IdViewer, "doorman", "doorman1");
            // The filter skips access messages other than denials.
            var denied = Next<AccessMessage>(client.SubscribeForCardholderUpdates, m => m.AccessType == AccessTypeEnum.Deny);
            await Live(client);
            // The denied access for badge 2001 names Jane, the Annex site and the Main Entrance
            // terminal.
            Server.PushAccessMessage("2001", denied: true);
            var message = await denied;
            Assert.Equal(("2001", "Jane", "Annex", "Main Entrance"), (message.BadgeNumber, message.CardholderFirstName, message.SiteName, message.TerminalName));
        }

        [Fact]
        public async Task EndedSessionFailsCallsAndTellsSubscribers()
        {
            var client = await SignIn(ApplicationName.AlarmManager);
            // Adapts the callback, which takes no value, to Next by reporting true.
            var told = Next<bool>(onUpdate => client.SubscribeForUnauthorizationUpdates(() => onUpdate(true)));
            Server.EndAllSessions();
            // After all sessions end, the next call throws, and the subscriber is told.
            await Assert.ThrowsAsync<AuthenticationRequiredException>(() => client.GetAlarms());
            await told;
        }

        [Fact]
        public async Task ConnectionMonitorReportsSourceServerDisconnect()
        {
            var client = await SignIn(ApplicationName.AlarmManager);
            var monitor = new ConnectionMonitor(client);
            // Tick(connected) completes on the first state report equal to connected; the report's
            // time is ignored.
            Task<bool> Tick(bool connected) => Next<bool>(onUpdate => monitor.SubscribeForConnectionStateChange((isConnected, at) => onUpdate(isConnected)), isConnected => isConnected == connected);
            try
            {
                await Live(client);
                // Ticks come every 5 s; the first after the disconnect must say disconnected.
                var lost = Tick(false);
                Server.SendSourceServerDisconnect();
                await lost;
                Assert.Equal("Source Server is Disconnected", monitor.Message);

                // A refresh starts the ticks again.
                var back = Tick(true);
                monitor.RefreshConnectionStatus();
                await back;

                // A silence of over a minute (ticks held up while the app was suspended) is lost.
                Server.Heartbeats = false;
                await Task.Delay(1000); // a heartbeat already on its way
                // Sets LastMessageAt through reflection to 65 seconds ago, past the one-minute
                // limit, so the next tick reports the link lost without a real minute of silence.
                typeof(ConnectionMonitor).GetProperty("LastMessageAt").SetValue(monitor, DateTimeOffset.Now.AddSeconds(-65));
                await Tick(false);
            }
            finally
            {
                // Disposing in finally stops the monitor even when an await above fails.
                monitor.Dispose();
            }
        }
    }
}
