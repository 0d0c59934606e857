/*
 * Wraps a SignalR hub named "PushServices" so the app receives push updates as typed C# events.
 * The constructor starts the connection and blocks until Start finishes. It then asks the hub to
 * join the heartbeat and source-server-disconnect channels, plus one channel picked by the app
 * name. Each "pushUpdate" message goes through MessageRecieved, which deserializes the payload by
 * channel and raises the matching event; callers attach handlers through the Subscribe/UnSubscribe
 * pairs. Dispose leaves the joined channels while still connected, then releases the handler
 * registration and the connection.
 */
using System;
using Microsoft.AspNet.SignalR.Client;
using Microsoft.AspNet.SignalR.Client.Transports;
using VelmeNia.BuildingSecurity.Mobile.Models;
using VelmeNia.BuildingSecurity.Mobile.Utility;
using Newtonsoft.Json;

namespace VelmeNia.BuildingSecurity.Mobile
{
	public class MessageProcessingClient : IMessageProcessingClient, IDisposable
	{
		private HubConnection _hubConnection;
		private IHubProxy _hubProxy;
		private IDisposable _pushChannel;
		private readonly string _appName;
		/// <summary>
		/// These events are private and can only be reached through the Subscribe/UnSubscribe pairs
		/// below. An event with no handlers is null, which is why every raise uses ?.Invoke.
		/// </summary>
		private event Action<Alarm> AlarmUpdateRecieved;
		private event Action<ItemInstanceStatus> ItemStatusUpdateRecieved;
		private event Action<AccessMessage> CardholderUpdateRecieved;
		private event Action<DateTimeOffset> HeartbeatChannelPushedUpdateReceived;
		private event Action<DateTimeOffset> SourceServerDisconnectionUpdateReceived;
		private event Action SignalrDisconnectionUpdateReceived;
		private event Action UnauthorizationUpdateReceived;
		/// <summary>
		/// Builds a hub connection to the given URL that sends the cookies from cookieContainer
		/// with its requests.
		/// </summary>
		public MessageProcessingClient(Uri baseUrl, System.Net.CookieContainer cookieContainer, string appName)
			: this(new HubConnection(baseUrl.ToString()) { CookieContainer = cookieContainer }, appName)
		{
		}
		public MessageProcessingClient(HubConnection hubConnection, string appName)
		{
			_appName = appName;
			_hubConnection = hubConnection;
			// The proxy and the pushUpdate handler are set up before Start, so the first pushed
			// message already reaches MessageRecieved. Disposing _pushChannel later removes the
			// handler.
			_hubProxy = _hubConnection.CreateHubProxy("PushServices");
			_pushChannel = _hubProxy.On<string, object>("pushUpdate", MessageRecieved);
			// Wait blocks the caller until the connection has started, and throws if starting
			// fails, in which case no channel is joined. Error is attached only after this line,
			// so start failures never reach _hubConnection_Error.
			_hubConnection.Start().Wait();
			_hubConnection.Error += _hubConnection_Error;
			// The Invoke tasks are not awaited, so the constructor returns without knowing whether
			// the subscriptions succeeded.
			_hubProxy.Invoke("SubscribeToChannel", ChannelName.HeartbeatChannelPushed);
			_hubProxy.Invoke("SubscribeToChannel", ChannelName.SourceServerDisconnect);
			RestClientHelper.SubscribeForUnauthorizationUpdates(OnUnauthorizationUpdate);
			// Only these three app names add a channel; any other name gets just the heartbeat and
			// disconnect channels. Dispose repeats this switch to leave the same channel.
			switch (_appName)
			{
				case ApplicationName.AlarmManager:
					_hubProxy.Invoke("SubscribeToChannel", ChannelName.AlarmChannel);
					break;
				case ApplicationName.DoorControl:
					_hubProxy.Invoke("SubscribeToChannel", ChannelName.ItemStausChannel);
					break;
				case ApplicationName.IdViewer:
					_hubProxy.Invoke("SubscribeToChannel", ChannelName.AccessMessageChannel);
					break;
			}
		}
		/// <summary>
		/// This method is passed as a method group here and in Dispose. The two delegates compare
		/// equal, so the removal in Dispose detaches it.
		/// </summary>
		private void OnUnauthorizationUpdate()
		{
			UnauthorizationUpdateReceived?.Invoke();
		}
		public void SubscribeForAlarmUpdates(Action<Alarm> onUpdate)
		{
			AlarmUpdateRecieved += onUpdate;
		}
		public void UnSubscribeForAlarmUpdates(Action<Alarm> onUpdate)
		{
			AlarmUpdateRecieved -= onUpdate;
		}
		public void SubscribeForItemStatusUpdates(Action<ItemInstanceStatus> onUpdate)
		{
			ItemStatusUpdateRecieved += onUpdate;
		}
		public void UnSubscribeForItemStatusUpdates(Action<ItemInstanceStatus> onUpdate)
		{
			ItemStatusUpdateRecieved -= onUpdate;
		}
		public void SubscribeForCardholderUpdates(Action<AccessMessage> onUpdate)
		{
			CardholderUpdateRecieved += onUpdate;
		}
		public void UnSubscribeForCardholderUpdates(Action<AccessMessage> onUpdate)
		{
			CardholderUpdateRecieved -= onUpdate;
		}
		public void SubscribeForHeartbeatChannelPushedUpdates(Action<DateTimeOffset> onUpdate)
		{
			HeartbeatChannelPushedUpdateReceived += onUpdate;
		}
		public void UnSubscribeForHeartbeatChannelPushedUpdates(Action<DateTimeOffset> onUpdate)
		{
			HeartbeatChannelPushedUpdateReceived -= onUpdate;
		}
		public void SubscribeForSourceServerDisconnectionUpdates(Action<DateTimeOffset> onUpdate)
		{
			SourceServerDisconnectionUpdateReceived += onUpdate;
		}
		public void UnSubscribeForSourceServerDisconnectionUpdates(Action<DateTimeOffset> onUpdate)
		{
			SourceServerDisconnectionUpdateReceived -= onUpdate;
		}
		public void SubscribeForUnauthorizationUpdates(Action onUpdate)
		{
			UnauthorizationUpdateReceived += onUpdate;
		}
		public void UnSubscribeForUnauthorizationUpdates(Action onUpdate)
		{
			UnauthorizationUpdateReceived -= onUpdate;
		}
		public void SubscribeForSignalrDisconnectionUpdates(Action onUpdate)
		{
			SignalrDisconnectionUpdateReceived += onUpdate;
		}
		public void UnSubscribeForSignalrDisconnectionUpdates(Action onUpdate)
		{
			SignalrDisconnectionUpdateReceived -= onUpdate;
		}
		/// <summary>
		/// The type check is exact, so only TimeoutException itself is ignored. Its subclasses and
		/// every other error raise SignalrDisconnectionUpdateReceived.
		/// </summary>
		private void _hubConnection_Error(Exception ex)
		{
			if (ex.GetType() == typeof(TimeoutException))
			{
				// Ignore Timeout exception.
				return;
			}
			SignalrDisconnectionUpdateReceived?.Invoke();
		}
		/// <summary>
		/// ?.Invoke skips argument evaluation when an event has no handlers, so nothing is
		/// deserialized for channels without subscribers. The alarm payload is parsed from
		/// update.ToString(), while the others are reserialized to JSON first. Unknown channel
		/// names are dropped.
		/// </summary>
		private void MessageRecieved(string channelName, object update)
		{
			switch (channelName)
			{
				case ChannelName.AlarmChannel:
					AlarmUpdateRecieved?.Invoke(JsonConvert.DeserializeObject<Alarm>(update.ToString()));
					break;
				case ChannelName.AccessMessageChannel:
					CardholderUpdateRecieved?.Invoke(JsonConvert.DeserializeObject<AccessMessage>(JsonConvert.SerializeObject(update)));
					break;
				case ChannelName.ItemStausChannel:
					ItemStatusUpdateRecieved?.Invoke(JsonConvert.DeserializeObject<ItemInstanceStatus>(JsonConvert.SerializeObject(update)));
					break;
				case ChannelName.HeartbeatChannelPushed:
					HeartbeatChannelPushedUpdateReceived?.Invoke(JsonConvert.DeserializeObject<DateTimeOffset>(JsonConvert.SerializeObject(update)));
					break;
				case ChannelName.SourceServerDisconnect:
					SourceServerDisconnectionUpdateReceived?.Invoke(JsonConvert.DeserializeObject<DateTimeOffset>(JsonConvert.SerializeObject(update)));
					break;
			}
		}
		public void Dispose()
		{
			// Channels are left only while the connection is not Disconnected, mirroring the
			// constructor's subscriptions.
			if (_hubProxy != null && _hubConnection != null && _hubConnection.State != ConnectionState.Disconnected)
			{
				_hubProxy.Invoke("UnsubscribeFromChannel", ChannelName.HeartbeatChannelPushed);
				_hubProxy.Invoke("UnsubscribeFromChannel", ChannelName.SourceServerDisconnect);
				switch (_appName)
				{
					case ApplicationName.AlarmManager:
						_hubProxy.Invoke("UnsubscribeFromChannel", ChannelName.AlarmChannel);
						break;
					case ApplicationName.DoorControl:
						_hubProxy.Invoke("UnsubscribeFromChannel", ChannelName.ItemStausChannel);
						break;
					case ApplicationName.IdViewer:
						_hubProxy.Invoke("UnsubscribeFromChannel", ChannelName.AccessMessageChannel);
						break;
				}
				_hubProxy = null;
			}
			// Each field is nulled after release, so a second Dispose skips these steps.
			if (_pushChannel != null)
			{
				_pushChannel.Dispose();
				_pushChannel = null;
			}
			if (_hubConnection != null)
			{
				_hubConnection.Dispose();
				_hubConnection = null;
			}
			RestClientHelper.UnSubscribeForUnauthorizationUpdates(OnUnauthorizationUpdate);
		}
	}
}
