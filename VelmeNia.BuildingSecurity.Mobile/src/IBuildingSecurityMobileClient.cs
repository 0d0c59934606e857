using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using VelmeNia.BuildingSecurity.Mobile.Models;

namespace VelmeNia.BuildingSecurity.Mobile
{
    /// <summary>
    /// Client facade for sign-in, alarms, doors, cardholders and live update channels.
    /// </summary>
    public interface IBuildingSecurityMobileClient
    {
        /// <summary>
        /// Destroies the existing message processing client.
        /// Please call signin to create a new message processing client.
        /// </summary>
        void DestroyExistingMessageProcessingClient();

        /// <summary>
        /// Signins the specified user name and password.
        /// </summary>
        /// <returns>the signin result</returns>
        /// <param name="userName">username</param>
        /// <param name="password">password</param>
        /// <param name="server">server</param>
        /// <param name="path">path, default is /p2000webui</param>
        Task<SigninResult> Signin(string userName, string password, string server, string path = "/p2000webui");

        /// <summary>
        /// Signout current user, clear cookies, destroy message hub connection
        /// </summary>
        Task<bool> Signout();

        /// <summary>
        /// Gets all of the alarms.
        /// </summary>
        /// <returns>all alarms</returns>
        Task<AlarmResponse> GetAlarms();

        /// <summary>
        /// Subscribe all alarm updates.
        /// </summary>
        /// <param name="onUpdate">function to be triggered when any update is received</param>
        void SubscribeForAlarmUpdates(Action<Alarm> onUpdate);

        /// <summary>
        /// Unsubscribe all alarm updates.
        /// </summary>
        /// <param name="onUpdate">function to be unsubscribed</param>
        void UnSubscribeForAlarmUpdates(Action<Alarm> onUpdate);

        /// <summary>
        /// Subscribe to the event.
        /// </summary>
        /// <param name="onUpdate">function to be triggered when any update is received</param>
        void SubscribeForItemStatusUpdates(Action<ItemInstanceStatus> onUpdate);

        /// <summary>
        /// Unsubscribes for the event.
        /// </summary>
        /// <param name="onUpdate">function to be unsubscribed</param>
        void UnSubscribeForItemStatusUpdates(Action<ItemInstanceStatus> onUpdate);

        /// <summary>
        /// Subscribe to the cardholder event.
        /// </summary>
        /// <param name="onUpdate">function to be triggered when any update is received</param>
        void SubscribeForCardholderUpdates(Action<AccessMessage> onUpdate);

        /// <summary>
        /// Unsubscribes for the cardholder event.
        /// </summary>
        /// <param name="onUpdate">function to be unsubscribed</param>
        void UnSubscribeForCardholderUpdates(Action<AccessMessage> onUpdate);

        /// <summary>
        /// Subscribe to the heartbeat event.
        /// </summary>
        /// <param name="onUpdate">function to be triggered when any update is received</param>
        void SubscribeForHeartbeatChannelPushedUpdates(Action<DateTimeOffset> onUpdate);

        /// <summary>
        /// Unsubscribes for the heartbeat event.
        /// </summary>
        /// <param name="onUpdate">function to be unsubscribed</param>
        void UnSubscribeForHeartbeatChannelPushedUpdates(Action<DateTimeOffset> onUpdate);

        /// <summary>
        /// Trying to hook up soruce server disconnection event.
        /// </summary>
        /// <param name="onUpdate">function to be triggered when any update is received</param>
        void SubscribeForSourceServerDisconnectionUpdates(Action<DateTimeOffset> onUpdate);

        /// <summary>
        /// Trying to unhook source server disconnection event.
        /// </summary>
        /// <param name="onUpdate">function to be unsubscribed</param>
        void UnSubscribeForSourceServerDisconnectionUpdates(Action<DateTimeOffset> onUpdate);

        /// <summary>
        /// Subscribe to event when the response code is 401
        /// </summary>
        /// <param name="onUpdate">function to be triggered when any update is received</param>
        void SubscribeForUnauthorizationUpdates(Action onUpdate);

        /// <summary>
        /// Unsubscribe to event when the response code is 401
        /// </summary>
        /// <param name="onUpdate">function to be unsubscribed</param>
        void UnSubscribeForUnauthorizationUpdates(Action onUpdate);

        /// <summary>
        /// Subscribes for signalr hub disconnection event.
        /// </summary>
        /// <param name="onUpdate">On update.</param>
        void SubscribeForSignalrDisconnectionUpdates(Action onUpdate);

        /// <summary>
        /// Unsubscribes for signalr hub disconnection event.
        /// </summary>
        /// <param name="onUpdate">On update.</param>
        void UnSubscribeForSignalrDisconnectionUpdates(Action onUpdate);

        /// <summary>
        /// Get alarm display options
        /// </summary>
        /// <returns> array of alarm display option</returns>
        Task<IEnumerable<AlarmDisplayOption>> GetAlarmDisplayOptions();

        /// <summary>
        /// Acknowledges alarms.
        /// </summary>
        /// <returns>Responses of the acknowledge action.</returns>
        /// <param name="alarms">Alarms.</param>
        Task<IEnumerable<AlarmActionResponse>> AcknowledgeAlarms(List<Alarm> alarms);

        /// <summary>
        /// Compelete the specified alarms.
        /// </summary>
        /// <returns>Responses of the complete action.</returns>
        /// <param name="alarms">Alarms.</param>
        Task<IEnumerable<AlarmActionResponse>> CompleteAlarms(List<Alarm> alarms);

        /// <summary>
        /// Respond to alarms
        /// </summary>
        /// <returns> Responses of the respond action.</returns>
        /// <param name="alarmId">Alarms.</param>
        /// <param name="response">Response.</param>
        Task<IEnumerable<AlarmActionResponse>> RespondToAlarms(IEnumerable<Alarm> alarmId, string response);

        /// <summary>
        /// Gets the predefined alarmresponses.
        /// </summary>
        /// <returns> List of predefined alarmresponses.</returns>
        Task<IEnumerable<string>> GetPredefinedResponses();

        /// <summary>
        /// Gets the alarm history.
        /// </summary>
        /// <returns> Alarm history entries.</returns>
        /// <param name="alarmId">Alarm identifier.</param>
        /// <param name="timeStartKey">Time offset to mark the starting point of the query.</param>
        /// <param name="guidStartKey">Guid value to mark the starting point of the query. Not the same Alarm ID. Can be looked up on 'HistoryId' field in any previously queried result.</param>
        /// <param name="isOrderDesc">If set to <c>true</c> is order descent.</param>
        /// <param name="records">Max numbers of entries get from query. 50 by default.</param>
        Task<AlarmHistoryResponse> GetAlarmHistoryEntry(
            Guid alarmId, DateTimeOffset? timeStartKey = null, Guid? guidStartKey = null, bool isOrderDesc = true,
            int records = 50);

        /// <summary>
        /// Gets the doors.
        /// </summary>
        /// <returns>The doors.</returns>
        Task<IEnumerable<Door>> GetDoors();

        /// <summary>
        /// Unlocks all doors.
        /// </summary>
        Task UnlockAllDoors();

        /// <summary>
        /// Locks all doors.
        /// </summary>
        Task LockAllDoors();

        /// <summary>
        /// Unlocks the door. if minutesToUnlock is not defined,6hours will be used
        /// </summary>
        /// <param name="id">Door identifier</param>
        /// <param name="minutesToUnlock">Minutes to unlock</param>
        Task UnlockDoor(string id, int minutesToUnlock = 0);

        /// <summary>
        /// Locks the door according to door id.
        /// </summary>
        /// <param name="id">Door identifier.</param>
        Task LockDoor(string id);

        /// <summary>
        /// Gets detail info of a card holder with specified id.
        /// </summary>
        /// <returns> The card holder detail.</returns>
        /// <param name="id">Identifier.</param>
        Task<Cardholder> GetCardHolderDetail(Guid id);

        /// <summary>
        /// Gets the picture of a card holder with specified id.
        /// </summary>
        /// <returns> The card holder image.</returns>
        /// <param name="id">Identifier.</param>
        Task<CardholderImageResponse> GetCardHolderImage(Guid id);

        /// <summary>
        /// Gets the detail info of a badge with specified ID.
        /// </summary>
        /// <returns> The badge info.</returns>
        /// <param name="id">Identifier.</param>
        /// <param name="siteName">
        /// From GetBadgeInfo api remark: Ideally, it is the Name of the site where the cardholder belongs.
        /// </param>
        Task<Badge> GetBadgeInfo(string id, string siteName);

        /// <summary>
        /// Gets list of doors, update progress.
        /// </summary>
        /// <returns> List of door, you can also subscribe to update. </returns>
        /// <param name="onUpdate">On update to be triggered.</param>
        Task<IEnumerable<Door>> GetDoorList(Action<ItemInstanceStatus> onUpdate = null);
    }
}
