using System;
using VelmeNia.BuildingSecurity.Mobile.Models;

namespace VelmeNia.BuildingSecurity.Mobile
{
    /// <summary>
    /// Operation to be finished by Message Processing Client.
    /// </summary>
    public interface IMessageProcessingClient : IDisposable
    {
        /// <summary>
        /// Subscribe to alarm channel.
        /// </summary>
        /// <param name="onUpdate">Function to be triggered when new message is sent through alarm channel</param>
        void SubscribeForAlarmUpdates(Action<Alarm> onUpdate);

        /// <summary>
        /// Unsubscribe functions from alarm channel
        /// </summary>
        /// <param name="onUpdate">Function to be unsubscribed</param>
        void UnSubscribeForAlarmUpdates(Action<Alarm> onUpdate);

        /// <summary>
        /// Subscribe to item updated channel
        /// </summary>
        /// <param name="onUpdate">Function to be triggered when new message is sent through item updated channel</param>
        void SubscribeForItemStatusUpdates(Action<ItemInstanceStatus> onUpdate);

        /// <summary>
        /// Unsubscribe functions from item updated channel
        /// </summary>
        /// <param name="onUpdate">Function to be unsubscribed</param>
        void UnSubscribeForItemStatusUpdates(Action<ItemInstanceStatus> onUpdate);

        /// <summary>
        /// Subscribe to cardholder channel
        /// </summary>
        /// <param name="onUpdate">Function to be triggered when new message is sent through cardholder channel</param>
        void SubscribeForCardholderUpdates(Action<AccessMessage> onUpdate);

        /// <summary>
        /// Unsubscribe functions from cardholder channel
        /// </summary>
        /// <param name="onUpdate">Function to be unsubscribed</param>
        void UnSubscribeForCardholderUpdates(Action<AccessMessage> onUpdate);

        /// <summary>
        /// Subscribe to heartbeat channel, trigger when get the heartbeat signal.
        /// </summary>
        /// <param name="onUpdate">On update.</param>
        void SubscribeForHeartbeatChannelPushedUpdates(Action<DateTimeOffset> onUpdate);

        /// <summary>
        /// Unsubscribe from heartbeat channel.
        /// </summary>
        /// <param name="onUpdate">On update.</param>
        void UnSubscribeForHeartbeatChannelPushedUpdates(Action<DateTimeOffset> onUpdate);

        /// <summary>
        /// Subscribe to source server disconnection channel, trigger when get the message.
        /// </summary>
        /// <param name="onUpdate">On update.</param>
        void SubscribeForSourceServerDisconnectionUpdates(Action<DateTimeOffset> onUpdate);

        /// <summary>
        /// Unsubscribe from source server disconnection channel.
        /// </summary>
        /// <param name="onUpdate">On update.</param>
        void UnSubscribeForSourceServerDisconnectionUpdates(Action<DateTimeOffset> onUpdate);

        /// <summary>
        /// Subscribe to 401 handle.
        /// </summary>
        /// <param name="onUpdate">On update.</param>
        void SubscribeForUnauthorizationUpdates(Action onUpdate);

        /// <summary>
        /// Unsubscribes to 401 handle.
        /// </summary>
        /// <param name="onUpdate">On update.</param>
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
    }
}
