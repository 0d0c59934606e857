// Stand-in for the building-security server: its PushServices hub at <path>/signalr, speaking
// the SignalR 2 long-polling transport that Microsoft.AspNet.SignalR.Client uses (negotiate,
// connect, start, poll, reconnect, send, abort). Clients subscribe to channels and get
// pushUpdate(channel, payload) calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace SecurityServer
{
    internal class PushHub
    {
        private const string HubName = "PushServices";
        /// <summary>
        /// A poll here ends after 25 seconds even though negotiate advertises a ConnectionTimeout
        /// of 110, whereas a SignalR 2 server holds a long poll for up to its ConnectionTimeout.
        /// </summary>
        private static readonly TimeSpan PollTimeout = TimeSpan.FromSeconds(25);

        private class Connection
        {
            public object Session;
            public readonly HashSet<string> Channels = new HashSet<string>();
            public readonly List<JToken> Queue = new List<JToken>();
            public TaskCompletionSource<bool> Signal;
            public long Cursor;
            public bool Closed;
        }

        private readonly Func<HttpContext, object> _sessionOf;
        private readonly Dictionary<string, Connection> _connections = new Dictionary<string, Connection>();
        private readonly CancellationTokenSource _stopping = new CancellationTokenSource();

        public PushHub(Func<HttpContext, object> sessionOf)
        {
            _sessionOf = sessionOf;
        }

        public async Task Handle(HttpContext ctx)
        {
            var action = (string)ctx.GetRouteValue("action");
            var query = ctx.Request.Query;
            var token = (string)query["connectionToken"] ?? "";
            Connection connection;
            lock (_connections)
            {
                _connections.TryGetValue(token, out connection);
            }
            if (action == "abort")
            {
                if (connection != null)
                {
                    Close(token);
                }
                return;
            }
            var session = _sessionOf(ctx);
            if (session == null)
            {
                ctx.Response.StatusCode = 401;
                return;
            }
            if (action == "negotiate")
            {
                await Negotiate(ctx, session);
                return;
            }
            if (connection == null || connection.Session != session)
            {
                ctx.Response.StatusCode = 400;
                return;
            }
            switch (action)
            {
                case "connect":
                    if (query["transport"] != "longPolling")
                    {
                        ctx.Response.StatusCode = 400;
                        return;
                    }
                    await Server.WriteJson(ctx, new JObject { ["C"] = "0", ["S"] = 1, ["M"] = new JArray() });
                    break;
                case "start":
                    await Server.WriteJson(ctx, new JObject { ["Response"] = "started" });
                    break;
                case "poll":
                case "reconnect":
                    await Poll(ctx, connection);
                    break;
                case "send":
                    await Send(ctx, connection);
                    break;
                default:
                    ctx.Response.StatusCode = 404;
                    break;
            }
        }

        private async Task Negotiate(HttpContext ctx, object session)
        {
            var connectionData = (string)ctx.Request.Query["connectionData"] ?? "";
            if (connectionData.IndexOf(HubName, StringComparison.OrdinalIgnoreCase) < 0)
            {
                ctx.Response.StatusCode = 400;
                return;
            }
            var token = Guid.NewGuid().ToString("N");
            lock (_connections)
            {
                _connections[token] = new Connection { Session = session };
            }
            var path = ctx.Request.Path.Value;
            await Server.WriteJson(ctx, new JObject {
                ["Url"] = path.Substring(0, path.LastIndexOf('/')),
                ["ConnectionToken"] = token,
                ["ConnectionId"] = Guid.NewGuid().ToString(),
                ["DisconnectTimeout"] = 30.0,
                ["ConnectionTimeout"] = 110.0,
                ["TryWebSockets"] = false,
                ["ProtocolVersion"] = "1.5",
                ["TransportConnectTimeout"] = 5.0,
                ["LongPollDelay"] = 0.0
            });
        }

        /// <summary>Held until a message is queued, the connection is aborted, the server stops
        /// or the poll times out.</summary>
        private async Task Poll(HttpContext ctx, Connection connection)
        {
            Task signal;
            lock (connection)
            {
                connection.Signal?.TrySetResult(true);
                connection.Signal = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                signal = connection.Signal.Task;
                if (connection.Queue.Count > 0 || connection.Closed)
                {
                    connection.Signal.TrySetResult(true);
                }
            }
            using (var cancel = CancellationTokenSource.CreateLinkedTokenSource(ctx.RequestAborted, _stopping.Token))
            {
                await Task.WhenAny(signal, Task.Delay(PollTimeout, cancel.Token));
            }
            JArray messages;
            long cursor;
            lock (connection)
            {
                // This stub does not read the messageId that the client sends. Queued messages are
                // handed out once and dropped. A SignalR 2 server resumes from that cursor
                // instead, so if a poll answer is lost here, its messages are lost with it.
                messages = new JArray(connection.Queue.ToArray());
                connection.Queue.Clear();
                cursor = ++connection.Cursor;
            }
            await Server.WriteJson(ctx, new JObject { ["C"] = cursor.ToString(), ["M"] = messages });
        }

        /// <summary>The body comes with no content type: data=&lt;url-encoded invocation&gt;.</summary>
        private async Task Send(HttpContext ctx, Connection connection)
        {
            string body;
            using (var reader = new StreamReader(ctx.Request.Body))
            {
                body = await reader.ReadToEndAsync();
            }
            var data = body.Split('&').FirstOrDefault(part => part.StartsWith("data="));
            var invocation = JObject.Parse(WebUtility.UrlDecode(data == null ? "{}" : data.Substring(5)));
            var method = (string)invocation["M"];
            var channel = (string)invocation["A"]?.FirstOrDefault();
            var result = new JObject { ["I"] = invocation["I"] };
            if (!HubName.Equals((string)invocation["H"], StringComparison.OrdinalIgnoreCase))
            {
                result["E"] = "Unknown hub.";
            }
            else if ("SubscribeToChannel".Equals(method, StringComparison.OrdinalIgnoreCase) && channel != null)
            {
                lock (connection)
                {
                    connection.Channels.Add(channel);
                }
            }
            else if ("UnsubscribeFromChannel".Equals(method, StringComparison.OrdinalIgnoreCase) && channel != null)
            {
                lock (connection)
                {
                    connection.Channels.Remove(channel);
                }
            }
            else
            {
                result["E"] = "'" + method + "' method could not be resolved.";
            }
            await Server.WriteJson(ctx, result);
        }

        /// <summary>Calls pushUpdate(channel, payload) on every connection subscribed to the channel.</summary>
        public void Push(string channel, object payload)
        {
            var frame = new JObject {
                ["H"] = HubName,
                ["M"] = "pushUpdate",
                ["A"] = new JArray(channel, payload as JToken ?? JToken.FromObject(payload))
            };
            lock (_connections)
            {
                foreach (var connection in _connections.Values)
                {
                    lock (connection)
                    {
                        if (connection.Channels.Contains(channel))
                        {
                            connection.Queue.Add(frame.DeepClone());
                            connection.Signal?.TrySetResult(true);
                        }
                    }
                }
            }
        }

        /// <summary>Ends one connection (or all with null), completing a pending poll at once.</summary>
        public void Close(string token = null)
        {
            lock (_connections)
            {
                foreach (var pair in _connections.Where(p => token == null || p.Key == token).ToList())
                {
                    lock (pair.Value)
                    {
                        pair.Value.Closed = true;
                        pair.Value.Signal?.TrySetResult(true);
                    }
                    _connections.Remove(pair.Key);
                }
            }
        }

        public void Stop()
        {
            Close();
            _stopping.Cancel();
        }
    }
}
