/*
 * Watches the health of the mobile client's link by combining pushed client events with a periodic
 * timer check. The constructor subscribes to three client callbacks and starts the timer.
 * Heartbeats refresh LastMessageAt, and the two disconnection callbacks clear IsConnected and set
 * Message. Each tick marks the link lost if the last heartbeat is too old or the optional network
 * check fails, then notifies subscribers. After a loss, only RefreshConnectionStatus brings
 * monitoring back, and Dispose undoes the subscriptions.
 */
using System;
using VelmeNia.BuildingSecurity.Mobile.Utility;

namespace VelmeNia.BuildingSecurity.Mobile
{
    public class ConnectionMonitor : IConnectionMonitor, IDisposable
    {
        /// <summary>
        /// Passed to PclTimer as both the first delay and the repeat period, so each check runs one
        /// interval after StartTimer.
        /// </summary>
        private const int TimeInterval = 5000;


        private readonly IBuildingSecurityMobileClient _mobileClient;
        private PclTimer _timer;
        /// <summary>
        /// Optional; when it is null, only the age of the last heartbeat decides the state.
        /// </summary>
        private readonly Func<bool> _getNetworkConnectionStatus;
        public bool IsConnected { get; private set; }

        /// <summary>
        /// Taken from the local clock at construction, on refresh, or when a heartbeat arrives
        /// while connected; OnTick compares it against a 30-second limit.
        /// </summary>
        public DateTimeOffset LastMessageAt { get; private set; }

        public string Message
        {
            get { return _message; }
        }

        /// <summary>
        /// Set only by the two disconnection handlers; RefreshConnectionStatus leaves the last text
        /// in place.
        /// </summary>
        private string _message = "";
        /// <summary>
        /// Raised on every tick, not just when the state changes, so subscribers get periodic
        /// updates while connected.
        /// </summary>
        private event Action<bool, DateTimeOffset> OnConnectionStateChange;

        public ConnectionMonitor(IBuildingSecurityMobileClient mobileClient, Func<bool> getNetworkConnectionStatus = null)
        {
            _mobileClient = mobileClient;
            _mobileClient.SubscribeForSourceServerDisconnectionUpdates(OnSourceServerDisconnectionUpdateReceived);
            _mobileClient.SubscribeForHeartbeatChannelPushedUpdates(OnHeartbeatChannelPushedUpdateReceived);
            _mobileClient.SubscribeForSignalrDisconnectionUpdates(OnSignalrDisconnectionUpdateReceived);

            // Starting connected with a fresh timestamp keeps the first tick from reporting loss
            // before any heartbeat can arrive.
            LastMessageAt = DateTimeOffset.Now;
            IsConnected = true;
            if (getNetworkConnectionStatus != null)
            {
                _getNetworkConnectionStatus = getNetworkConnectionStatus;
            }
            StartTimer();
        }

        private void OnTick(object args)
        {
            // Each tick disposes the timer and creates a new one only if still connected. Once the
            // link is marked lost, ticks stop until RefreshConnectionStatus starts them again.
            StopTimer();
            if (IsConnected)
            {
                // For example, a heartbeat 31 seconds before the tick gives 31 > 30, so the link
                // is marked lost even if the network check returns true.
                if ((DateTimeOffset.Now - LastMessageAt).TotalSeconds > 30 || (_getNetworkConnectionStatus != null && !_getNetworkConnectionStatus.Invoke()))
                {
                    IsConnected = false;
                }
            }
            // Copying the event to a local keeps a concurrent unsubscribe from nulling it between
            // the check and the call.
            var handler = OnConnectionStateChange;
            if (handler != null)
            {
                handler(IsConnected, LastMessageAt);
            }
            if (IsConnected)
            {
                StartTimer();
            }
        }

        private void StartTimer()
        {
            // The null check stops a refresh while the timer is running from creating a second
            // timer.
            if (_timer == null)
            {
                _timer = new PclTimer(OnTick, null, TimeInterval, TimeInterval);
            }
        }

        private void StopTimer()
        {
            if (_timer == null)
            {
                return;
            }
            _timer.Dispose();
            // Clearing the field lets a later StartTimer create a new timer.
            _timer = null;
        }

        public void SubscribeForConnectionStateChange(Action<bool, DateTimeOffset> onUpdate)
        {
            OnConnectionStateChange += onUpdate;
        }

        public void UnSubscribeForConnectionStateChange(Action<bool, DateTimeOffset> onUpdate)
        {
            OnConnectionStateChange -= onUpdate;
        }

        /// <summary>
        /// Needed after a loss because the heartbeat handler ignores heartbeats while disconnected,
        /// and no tick restarts the timer.
        /// </summary>
        public void RefreshConnectionStatus()
        {
            IsConnected = true;
            LastMessageAt = DateTimeOffset.Now;
            StartTimer();
        }
        

        private void OnSourceServerDisconnectionUpdateReceived(DateTimeOffset time)
        {
            // The timer keeps running, so the next tick reports false to subscribers and then
            // stops.
            IsConnected = false;
            _message = "Source Server is Disconnected";
        }

        private void OnHeartbeatChannelPushedUpdateReceived(DateTimeOffset time)
        {
            // The received time is ignored; the local clock is used, so it stays comparable with
            // the tick's check.
            if (IsConnected)
            {
                LastMessageAt = DateTimeOffset.Now;
            }
        }

        private void OnSignalrDisconnectionUpdateReceived()
        {
            IsConnected = false;
            _message = "SignalR channel is disconnected";
        }
        public void Dispose()
        {
            StopTimer();
            // The subscriptions are removed only when a client is present; the timer is stopped
            // either way.
            if (_mobileClient == null)
            {
                return;
            }
            _mobileClient.UnSubscribeForSourceServerDisconnectionUpdates(OnSourceServerDisconnectionUpdateReceived);
            _mobileClient.UnSubscribeForHeartbeatChannelPushedUpdates(OnHeartbeatChannelPushedUpdateReceived);
            _mobileClient.UnSubscribeForSignalrDisconnectionUpdates(OnSignalrDisconnectionUpdateReceived);
        }
    }
}
