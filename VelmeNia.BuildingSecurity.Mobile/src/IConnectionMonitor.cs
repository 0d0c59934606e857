using System;

namespace VelmeNia.BuildingSecurity.Mobile
{
    /// <summary>
    /// Monitoring connection state.
    /// </summary>
    public interface IConnectionMonitor : IDisposable
    {
        /// <summary>
        /// Subscribe for connection state changing event, action will triggered when state is changed, and once time you subscribe.
        /// </summary>
        /// <param name="onUpdate">On update to be triggered.</param>
        void SubscribeForConnectionStateChange(Action<bool, DateTimeOffset> onUpdate);

        /// <summary>
        /// Unsubscribe for connection state, callback will no longer be triggered.
        /// </summary>
        /// <param name="onUpdate">On update to be triggered.</param>
        void UnSubscribeForConnectionStateChange(Action<bool, DateTimeOffset> onUpdate);

        /// <summary>
        /// Refresh the connection status. This action will check the latest message time and controll which status should return.
        /// </summary>
        void RefreshConnectionStatus();

        /// <summary>
        /// Gets the check result of whether the message is connected.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Gets the last message time.
        /// </summary>
        DateTimeOffset LastMessageAt { get; }

        /// <summary>
        /// Gets the text for message, usually used in debug.
        /// </summary>
        string Message { get; }
    }
}
