/*
 * Serves a fixed, in-memory set of six doors through IBuildingSecurityMobileClient without
 * contacting any server. The constructor fills the door list once, through Initialize and
 * DoorList, and GetDoors returns that same list on every call. Every other member throws
 * NotImplementedException, so door listing is the only working path. Async members put that
 * exception in their returned task, while the others throw the moment they are called.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelmeNia.BuildingSecurity.Mobile.Models;
using AccessMessage = VelmeNia.BuildingSecurity.Mobile.Models.AccessMessage;

namespace VelmeNia.BuildingSecurity.Mobile
{
    public class PseudoBuildingSecurityMobileClient : IBuildingSecurityMobileClient
    {
        /// <summary>
        /// Built once per instance in the constructor and never replaced. GetDoors returns this
        /// exact object and not a copy, so a caller that changes it through the returned reference
        /// changes what later calls see.
        /// </summary>
        private List<Door> _doors;

        /// <summary>
        /// Initialize runs before any other member can be reached, so _doors is never null when
        /// GetDoors reads it.
        /// </summary>
        public PseudoBuildingSecurityMobileClient()
        {
            Initialize();
        }

        private void Initialize()
        {
            DoorList();
        }

        /// <summary>
        /// Each construction makes fresh Guid identifiers, so "door 1" has a different Identifier
        /// in every instance. Identifiers stay stable only for the life of one client. The sixth
        /// door sets no SecurityColor, so that value is null. DoorStatus is null on all six doors,
        /// and DoorState keeps the enum's default value.
        /// </summary>
        private void DoorList()
        {
            _doors = new List<Door>
            {
                new Door { Identifier = Guid.NewGuid().ToString(), Name = "door 1", SecurityColor = "Green" },
                new Door { Identifier = Guid.NewGuid().ToString(), Name = "door 2", SecurityColor = "Red" },
                new Door { Identifier = Guid.NewGuid().ToString(), Name = "door 3", SecurityColor = "Orange" },
                new Door { Identifier = Guid.NewGuid().ToString(), Name = "door 4", SecurityColor = "Blue" },
                new Door { Identifier = Guid.NewGuid().ToString(), Name = "door 5", SecurityColor = "Green" },
                new Door { Identifier = Guid.NewGuid().ToString(), Name = "door 6" }
            };
        }

        /// <summary>
        /// Completes synchronously with the stored list; no await occurs, so the task is already
        /// finished when it is returned.
        /// </summary>
        public async Task<IEnumerable<Door>> GetDoors()
        {
            return _doors;
        }

        /// <summary>
        /// Not marked async, so the exception is thrown at the call itself rather than when a task
        /// is awaited.
        /// </summary>
        public Task<bool> Signout()
        {
            throw new NotImplementedException();
        }

        public Task<AlarmResponse> GetAlarms()
        {
            throw new NotImplementedException();
        }

        public void SubscribeForAlarmUpdates(Action<Alarm> onUpdate)
        {
            throw new NotImplementedException();
        }

        public void UnSubscribeForAlarmUpdates(Action<Alarm> onUpdate)
        {
            throw new NotImplementedException();
        }

        public Task<IEnumerable<AlarmDisplayOption>> GetAlarmDisplayOptions()
        {
            throw new NotImplementedException();
        }

        public Task<IEnumerable<AlarmActionResponse>> AcknowledgeAlarms(List<Alarm> alarms)
        {
            throw new NotImplementedException();
        }

        public Task<IEnumerable<AlarmActionResponse>> CompleteAlarms(List<Alarm> alarms)
        {
            throw new NotImplementedException();
        }

        public Task<IEnumerable<AlarmActionResponse>> RespondToAlarms(IEnumerable<Alarm> alarmId, string response)
        {
            throw new NotImplementedException();
        }

        public Task<IEnumerable<string>> GetPredefinedResponses()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws before reading any argument, so the defaults of 50 records and descending order
        /// have no effect here.
        /// </summary>
        public Task<AlarmHistoryResponse> GetAlarmHistoryEntry(Guid alarmId, DateTimeOffset? timeStartKey = null, Guid? guidStartKey = null, bool isOrderDesc = true, int records = 50)
        {
            throw new NotImplementedException();
        }

        public Task<SigninResult> Signin(string userName, string password, string server, string path = "/p2000webui")
        {
            throw new NotImplementedException();
        }

        public Task LockDoor(string id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Because this method is async, NotImplementedException is captured in the returned task
        /// and surfaces only when it is awaited. LockDoor, which is not async, throws at the call
        /// instead. The same holds for UnlockAllDoors and LockAllDoors below.
        /// </summary>
        public async Task UnlockDoor(string id, int minutesToUnlock = 0)
        {
            throw new NotImplementedException();
        }

        public async Task UnlockAllDoors()
        {
            throw new NotImplementedException();
        }

        public async Task LockAllDoors()
        {
            throw new NotImplementedException();
        }

        public Task<Cardholder> GetCardHolderDetail(Guid id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws at once, so the handler is never registered. Callers that subscribe in a
        /// constructor or startup path fail there rather than later.
        /// </summary>
        public void SubscribeForCardholderUpdates(Action<AccessMessage> onUpdate)
        {
            throw new NotImplementedException();
        }

        public void UnSubscribeForCardholderUpdates(Action<AccessMessage> onUpdate)
        {
            throw new NotImplementedException();
        }

        public Task<CardholderImageResponse> GetCardHolderImage(Guid id)
        {
            throw new NotImplementedException();
        }

        public Task<Badge> GetBadgeInfo(string id, string siteName)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unlike GetDoors, this member returns no doors and throws synchronously. Code that needs
        /// doors from this client must call GetDoors.
        /// </summary>
        public Task<IEnumerable<Door>> GetDoorList(Action<ItemInstanceStatus> onUpdate = null)
        {
            throw new NotImplementedException();
        }

        public void SubscribeForItemStatusUpdates(Action<ItemInstanceStatus> onUpdate)
        {
            throw new NotImplementedException();
        }

        public void UnSubscribeForItemStatusUpdates(Action<ItemInstanceStatus> onUpdate)
        {
            throw new NotImplementedException();
        }

        public void SubscribeForHeartbeatChannelPushedUpdates(Action<DateTimeOffset> onUpdate)
        {
            throw new NotImplementedException();
        }

        public void UnSubscribeForHeartbeatChannelPushedUpdates(Action<DateTimeOffset> onUpdate)
        {
            throw new NotImplementedException();
        }

        public void SubscribeForSourceServerDisconnectionUpdates(Action<DateTimeOffset> onUpdate)
        {
            throw new NotImplementedException();
        }

        public void UnSubscribeForSourceServerDisconnectionUpdates(Action<DateTimeOffset> onUpdate)
        {
            throw new NotImplementedException();
        }

        public void SubscribeForUnauthorizationUpdates(Action onUpdate)
        {
            throw new NotImplementedException();
        }

        public void UnSubscribeForUnauthorizationUpdates(Action onUpdate)
        {
            throw new NotImplementedException();
        }

        public void SubscribeForSignalrDisconnectionUpdates(Action onUpdate)
        {
            throw new NotImplementedException();
        }

        public void UnSubscribeForSignalrDisconnectionUpdates(Action onUpdate)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Throws synchronously, like every other member below GetDoors that is not marked async.
        /// </summary>
        public void DestroyExistingMessageProcessingClient()
        {
            throw new NotImplementedException();
        }
    }
}
