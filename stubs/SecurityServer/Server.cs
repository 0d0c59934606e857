// Stand-in for the building-security server: the REST API that the mobile client calls, under
// the virtual path, over HTTPS on 127.0.0.1:443, plus the operations its field devices would
// cause (new or changed alarms, source-server disconnects, heartbeats, access messages).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VelmeNia.BuildingSecurity.Mobile;
using VelmeNia.BuildingSecurity.Mobile.Enum;
using VelmeNia.BuildingSecurity.Mobile.Models;
using VelmeNia.BuildingSecurity.Mobile.Utility;

namespace SecurityServer
{
    public class Server
    {
        private const string CookieName = "SecuritySession";

        private class Session
        {
            public UserData User;
            public string VerificationToken;
        }

        private readonly object _gate = new object();
        private readonly Data _data;
        private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
        private readonly Dictionary<string, int> _doorVersions = new Dictionary<string, int>();
        private readonly PushHub _hub;
        private WebApplication _app;
        private Timer _heartbeatTimer;

        /// <summary>The path the client uses when given none, read from the client library.</summary>
        public static string DefaultVirtualPath
        {
            get
            {
                return (string)typeof(IBuildingSecurityMobileClient).GetMethod("Signin").GetParameters()
                                                                    .Single(p => p.Name == "path").DefaultValue;
            }
        }

        /// <summary>Where make-cert.sh keeps cert.pem and key.pem: $SECURITY_SERVER_CERTS, else
        /// ~/.local/share/security-server.</summary>
        public static string CertificateFolder
        {
            get
            {
                return Environment.GetEnvironmentVariable("SECURITY_SERVER_CERTS") ??
                       Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "security-server");
            }
        }

        public static string SampleDataFile
        {
            get { return Path.Combine(AppContext.BaseDirectory, "sample-data.json"); }
        }

        public string VirtualPath { get; private set; }

        /// <summary>Heartbeats go out every 3 seconds on heartbeatChannelPushed while this is on.</summary>
        public bool Heartbeats { get; set; } = true;

        /// <summary>While set, every API call whose path contains this text answers 500.</summary>
        public string Failing { get; set; }

        /// <summary>The data served, for tests to change before the app reads it.</summary>
        public Data Data { get { return _data; } }

        private Server(Data data, string virtualPath)
        {
            _data = data;
            VirtualPath = "/" + virtualPath.Trim('/');
            _hub = new PushHub(SessionOf);
        }

        /// <summary>Starts on https://127.0.0.1:443 with the sample data unless a file is named; the
        /// virtual path defaults to $SECURITY_SERVER_PATH, else DefaultVirtualPath.</summary>
        public static async Task<Server> StartAsync(string dataFile = null, string virtualPath = null)
        {
            var server = new Server(Data.Load(dataFile ?? SampleDataFile),
                                    virtualPath ?? Environment.GetEnvironmentVariable("SECURITY_SERVER_PATH") ?? DefaultVirtualPath);
            var certificate = X509Certificate2.CreateFromPemFile(Path.Combine(CertificateFolder, "cert.pem"),
                                                                 Path.Combine(CertificateFolder, "key.pem"));
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, 443, listen => listen.UseHttps(certificate)));
            server._app = builder.Build();
            server.MapRoutes();
            await server._app.StartAsync();
            server._heartbeatTimer = new Timer(_ => {
                if (server.Heartbeats)
                {
                    server.Push(ChannelName.HeartbeatChannelPushed, DateTimeOffset.Now);
                }
            }, null, 3000, 3000);
            return server;
        }

        public async Task StopAsync()
        {
            _heartbeatTimer.Dispose();
            _hub.Stop();
            await _app.StopAsync();
            await _app.DisposeAsync();
        }

        internal Task WaitForShutdownAsync()
        {
            return _app.WaitForShutdownAsync();
        }

        private void MapRoutes()
        {
            var api = VirtualPath + "/api/v1/";
            _app.MapGet(api + "system/virtualpathroot", ctx => WriteJson(ctx, VirtualPath));
            _app.MapPost(api + "system/signin", SignIn);
            _app.MapPost(api + "system/signout", ctx => {
                lock (_gate)
                {
                    _sessions.Remove(ctx.Request.Cookies[CookieName] ?? "");
                }
                ctx.Response.Cookies.Delete(CookieName);
                return Task.CompletedTask;
            });
            _app.MapGet(api + "alarms", WithSession((ctx, session) => {
                var alarms = _data.Alarms.Where(a => !a.IsCompleted).OrderByDescending(a => a.MessageDateTime).ToList();
                return new AlarmResponse { Data = alarms, FirstElement = alarms.FirstOrDefault(), LastElement = alarms.LastOrDefault(),
                                           IsEnd = true, Count = alarms.Count, TotalCount = alarms.Count };
            }));
            _app.MapGet(api + "alarmresponses", WithSession((ctx, session) => _data.AlarmResponses));
            _app.MapGet(api + "alarmdisplayoptions", WithSession((ctx, session) => _data.AlarmDisplayOptions));
            _app.MapPost(api + "alarms/{action}", WithSession(AlarmAction));
            _app.MapGet(api + "alarms/{id}/alarmhistory", WithSession(AlarmHistory));
            _app.MapGet(api + "items", WithSession((ctx, session) => _data.Items.Select(i => i.Item)));
            _app.MapGet(api + "items/statuses", WithSession((ctx, session) => {
                string type = ctx.Request.Query["type"];
                return _data.Items.Where(i => string.IsNullOrEmpty(type) ||
                                              string.Equals(i.Item.SystemItemFeatureSetKey, type, StringComparison.OrdinalIgnoreCase));
            }));
            _app.MapPost(api + "items/{itemId}/action/{actionId}", WithSession((ctx, session, body) => {
                var item = _data.Items.FirstOrDefault(i => string.Equals(i.Item.Key, (string)ctx.GetRouteValue("itemId"), StringComparison.OrdinalIgnoreCase));
                return item == null ? Status(404) : ItemAction(new[] { item }, (string)ctx.GetRouteValue("actionId"), body);
            }));
            _app.MapPost(api + "items/action/{actionId}", WithSession((ctx, session, body) => {
                string type = ctx.Request.Query["type"];
                var items = _data.Items.Where(i => string.Equals(i.Item.SystemItemFeatureSetKey, type, StringComparison.OrdinalIgnoreCase)).ToList();
                return items.Count == 0 ? Status(404) : ItemAction(items, (string)ctx.GetRouteValue("actionId"), body);
            }));
            _app.MapGet(api + "cardholders/{id}", WithSession((ctx, session) =>
                _data.Cardholders.FirstOrDefault(c => string.Equals(c.CardholderIdentifier, (string)ctx.GetRouteValue("id"), StringComparison.OrdinalIgnoreCase))
                ?? Status(404)));
            _app.MapGet(api + "cardholders/{id}/image", WithSession((ctx, session) => {
                var id = (string)ctx.GetRouteValue("id");
                string image;
                if (!_data.CardholderImages.TryGetValue(id, out image))
                {
                    return Status(404);
                }
                return new CardholderImageResponse { CardholderIdentifier = id, Base64PngImage = image,
                                                     ImageHash = Convert.ToHexString(SHA1.HashData(Convert.FromBase64String(image))) };
            }));
            _app.MapGet(api + "sites/{siteName}/badges/{id}", WithSession((ctx, session) => {
                Dictionary<string, Badge> site;
                Badge badge;
                return _data.Badges.TryGetValue((string)ctx.GetRouteValue("siteName"), out site) &&
                       site.TryGetValue((string)ctx.GetRouteValue("id"), out badge) ? badge : Status(404);
            }));
            _app.Map(VirtualPath + "/signalr/{action}", _hub.Handle);
        }

        #region HTTP helpers

        /// <summary>A handler result that is a bare status code rather than a JSON answer.</summary>
        private class StatusResult
        {
            public int Code;
        }

        private static object Status(int code)
        {
            return new StatusResult { Code = code };
        }

        internal static Task WriteJson(HttpContext ctx, object value)
        {
            ctx.Response.ContentType = "application/json; charset=utf-8";
            return ctx.Response.WriteAsync(JsonConvert.SerializeObject(value));
        }

        /// <summary>The request's JSON body (empty when there is none).</summary>
        private static async Task<JObject> ReadBody(HttpContext ctx)
        {
            using (var reader = new StreamReader(ctx.Request.Body))
            {
                return JsonConvert.DeserializeObject<JObject>(await reader.ReadToEndAsync()) ?? new JObject();
            }
        }

        private object SessionOf(HttpContext ctx)
        {
            Session session;
            lock (_gate)
            {
                return _sessions.TryGetValue(ctx.Request.Cookies[CookieName] ?? "", out session) ? session : null;
            }
        }

        private RequestDelegate WithSession(Func<HttpContext, Session, object> handler)
        {
            return WithSession((ctx, session, body) => handler(ctx, session));
        }

        /// <summary>401 without a live session; for POSTs the JSON body is read and must carry
        /// the session's verification token (403 otherwise). The handler runs under the lock.</summary>
        private RequestDelegate WithSession(Func<HttpContext, Session, JObject, object> handler)
        {
            return async ctx => {
                var failing = Failing;
                if (failing != null && ctx.Request.Path.Value.Contains(failing, StringComparison.OrdinalIgnoreCase))
                {
                    ctx.Response.StatusCode = 500;
                    return;
                }
                var session = (Session)SessionOf(ctx);
                if (session == null)
                {
                    ctx.Response.StatusCode = 401;
                    return;
                }
                JObject body = null;
                if (HttpMethods.IsPost(ctx.Request.Method))
                {
                    body = await ReadBody(ctx);
                    var token = body.GetValue("__RequestVerificationToken", StringComparison.OrdinalIgnoreCase) ??
                                body.GetValue("verificationToken", StringComparison.OrdinalIgnoreCase);
                    if ((string)token != session.VerificationToken)
                    {
                        ctx.Response.StatusCode = 403;
                        return;
                    }
                }
                object result;
                lock (_gate)
                {
                    // Serialized under the lock, so the answer is a snapshot of the data.
                    result = handler(ctx, session, body);
                    result = result == null || result is StatusResult ? result : JToken.FromObject(result);
                }
                if (result is StatusResult)
                {
                    ctx.Response.StatusCode = ((StatusResult)result).Code;
                }
                else if (result != null)
                {
                    await WriteJson(ctx, result);
                }
            };
        }

        #endregion

        #region REST handlers

        private async Task SignIn(HttpContext ctx)
        {
            var body = await ReadBody(ctx);
            var userName = (string)body.GetValue("userName", StringComparison.OrdinalIgnoreCase);
            var password = (string)body.GetValue("password", StringComparison.OrdinalIgnoreCase);
            var user = _data.Users.FirstOrDefault(u => string.Equals(u.UserName, userName, StringComparison.OrdinalIgnoreCase) &&
                                                       u.Password == password);
            if (user == null)
            {
                ctx.Response.StatusCode = 401;
                return;
            }
            var session = new Session { User = user, VerificationToken = Guid.NewGuid().ToString("N") };
            var id = Guid.NewGuid().ToString("N");
            lock (_gate)
            {
                _sessions[id] = session;
            }
            ctx.Response.Cookies.Append(CookieName, id, new CookieOptions { Path = "/", HttpOnly = true, Secure = true });
            await WriteJson(ctx, new User { FullName = user.FullName, Permissions = user.Permissions,
                                            Partitions = user.Partitions, VerificationToken = session.VerificationToken });
        }

        /// <summary>Per alarm action: whether an alarm allows it, the state it moves to, and its
        /// words for the error.</summary>
        private static readonly Dictionary<string, (Func<Alarm, bool> Allowed, AlarmState To, string Done)> AlarmActions =
            new Dictionary<string, (Func<Alarm, bool>, AlarmState, string)> {
                ["acknowledge"] = (a => a.IsPending, AlarmState.Acknowledged, "acknowledged"),
                ["respond"] = (a => a.IsRespondable, AlarmState.Responding, "responded to"),
                ["complete"] = (a => a.IsCompletable, AlarmState.Completed, "completed")
            };

        /// <summary>acknowledge: Pending → Acknowledged; respond: Acknowledged or Responding →
        /// Responding; complete: Acknowledged or Responding → Completed. One answer per alarm.</summary>
        private object AlarmAction(HttpContext ctx, Session session, JObject body)
        {
            var action = (string)ctx.GetRouteValue("action");
            if (!AlarmActions.TryGetValue(action, out var step))
            {
                return Status(404);
            }
            var response = (string)body.GetValue("Response", StringComparison.OrdinalIgnoreCase);
            var answers = new List<AlarmActionResponse>();
            foreach (JObject pair in body.GetValue("Alarms", StringComparison.OrdinalIgnoreCase) ?? new JArray())
            {
                var id = (string)pair.GetValue("AlarmId", StringComparison.OrdinalIgnoreCase);
                var sequence = (string)pair.GetValue("ConditionSequence", StringComparison.OrdinalIgnoreCase);
                Guid alarmId;
                var alarm = Guid.TryParse(id, out alarmId) ? _data.Alarms.FirstOrDefault(a => a.Id == alarmId) : null;
                string error = null;
                if (alarm == null)
                {
                    error = "Alarm not found.";
                }
                else if (alarm.ConditionSequence != sequence)
                {
                    error = "The alarm has changed since it was read.";
                }
                else if (!step.Allowed(alarm))
                {
                    error = "The alarm cannot be " + step.Done + " while " + alarm.AlarmStateDescription + ".";
                }
                else
                {
                    ChangeState(alarm, step.To, session.User.FullName, action == "respond" ? response : null);
                }
                answers.Add(new AlarmActionResponse { Id = id, Error = error });
            }
            return answers;
        }

        /// <summary>Pages of history after the (timeStartKey, guidStartKey) cursor, in the asked
        /// order; "null" keys start at the beginning.</summary>
        private object AlarmHistory(HttpContext ctx, Session session)
        {
            Guid alarmId;
            List<AlarmHistoryEntry> entries;
            if (!Guid.TryParse((string)ctx.GetRouteValue("id"), out alarmId) || !_data.AlarmHistory.TryGetValue(alarmId, out entries))
            {
                return Status(404);
            }
            var query = ctx.Request.Query;
            var descending = !string.Equals((string)query["order"], "ASC", StringComparison.OrdinalIgnoreCase);
            int records;
            if (!int.TryParse((string)query["records"], out records) || records <= 0)
            {
                records = 50;
            }
            DateTimeOffset time;
            Guid guid;
            var hasTime = DateTimeOffset.TryParse((string)query["timeStartKey"], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out time);
            var hasGuid = Guid.TryParse((string)query["guidStartKey"], out guid);
            Func<AlarmHistoryEntry, int> compareToCursor = entry => {
                var result = entry.AlarmTimestamp.UtcTicks.CompareTo(time.UtcTicks);
                return result != 0 || !hasGuid ? result : entry.Id.CompareTo(guid);
            };
            var ordered = entries.OrderBy(e => e.AlarmTimestamp.UtcTicks).ThenBy(e => e.Id).ToList();
            if (descending)
            {
                ordered.Reverse();
            }
            var rest = ordered.Where(e => !hasTime || (descending ? compareToCursor(e) < 0 : compareToCursor(e) > 0)).ToList();
            var page = rest.Take(records).ToList();
            return new AlarmHistoryResponse { Data = page, FirstElement = page.FirstOrDefault(), LastElement = page.LastOrDefault(),
                                              IsEnd = rest.Count <= records, Count = page.Count, TotalCount = entries.Count };
        }

        /// <summary>A controller stands for all doors; a door for itself.</summary>
        private object ItemAction(IEnumerable<ItemStatuses> items, string actionId, JObject body)
        {
            var doors = items.SelectMany(i => i.Item.SystemItemFeatureSetKey == "Door" ? (IEnumerable<ItemStatuses>)new[] { i }
                                                  : _data.Items.Where(d => d.Item.SystemItemFeatureSetKey == "Door"))
                             .Distinct().ToList();
            DoorStateEnum state;
            TimeSpan? revertAfter = null;
            switch (actionId)
            {
                case DoorAction.UnlockForAccessTime:
                    state = DoorStateEnum.ConsolidatedUnlockedAndClosed;
                    revertAfter = TimeSpan.FromSeconds(_data.AccessTimeSeconds);
                    break;
                case DoorAction.OverrideTimed:
                    var duration = (body["parameters"] as JArray ?? new JArray())
                        .FirstOrDefault(p => (string)p["Name"] == "overrideDuration");
                    int minutes;
                    if (duration == null || !int.TryParse((string)duration["Value"], out minutes) || minutes <= 0)
                    {
                        return Status(400);
                    }
                    state = DoorStateEnum.ConsolidatedOverride;
                    revertAfter = TimeSpan.FromMinutes(minutes);
                    break;
                case DoorAction.ReturnToNormalOperation:
                    state = DoorStateEnum.ConsolidatedLockedAndClosed;
                    break;
                case DoorsAction.UnlockAll:
                    state = DoorStateEnum.ConsolidatedUnlocked;
                    break;
                default:
                    return Status(400);
            }
            doors.ForEach(door => SetDoor(door, state, revertAfter));
            return null;
        }

        /// <summary>Sets a door's consolidated status, pushes it, and for timed actions locks it
        /// again afterwards unless something else changed it meanwhile. Runs under the lock.</summary>
        private void SetDoor(ItemStatuses door, DoorStateEnum state, TimeSpan? revertAfter = null)
        {
            var statuses = (List<ItemInstanceStatus>)door.Statuses;
            var consolidated = statuses.FirstOrDefault(s => s.StatusId == ItemStatus.Consolidated);
            if (consolidated == null)
            {
                statuses.Add(consolidated = new ItemInstanceStatus { ItemId = door.Item.Key, StatusId = ItemStatus.Consolidated });
            }
            Data.SetDoorState(consolidated, state);
            int version;
            _doorVersions.TryGetValue(door.Item.Key, out version);
            _doorVersions[door.Item.Key] = ++version;
            Push(ChannelName.ItemStausChannel, consolidated);
            if (revertAfter.HasValue)
            {
                Task.Delay(revertAfter.Value).ContinueWith(_ => {
                    lock (_gate)
                    {
                        if (_doorVersions[door.Item.Key] == version)
                        {
                            SetDoor(door, DoorStateEnum.ConsolidatedLockedAndClosed);
                        }
                    }
                });
            }
        }

        #endregion

        #region Operations (console and tests)

        /// <summary>Sends pushUpdate(channel, payload) to the hub connections subscribed to the channel.</summary>
        public void Push(string channel, object payload)
        {
            _hub.Push(channel, payload);
        }

        private void ChangeState(Alarm alarm, AlarmState state, string operatorName, string response = null)
        {
            Data.SetState(alarm, state);
            _data.AlarmHistory[alarm.Id].Add(new AlarmHistoryEntry {
                Id = Guid.NewGuid(), AlarmTimestamp = DateTimeOffset.Now, OperatorName = operatorName,
                AlarmStatus = alarm.SourceStateDescription, AlarmState = alarm.AlarmStateDescription, Response = response
            });
            Push(ChannelName.AlarmChannel, alarm);
        }

        private Alarm FindAlarm(Guid id)
        {
            var alarm = _data.Alarms.FirstOrDefault(a => a.Id == id);
            if (alarm == null)
            {
                throw new KeyNotFoundException("No alarm " + id + ".");
            }
            return alarm;
        }

        /// <summary>A new Pending alarm, pushed on the alarm channel.</summary>
        public Alarm RaiseAlarm(int priority, string category, string description)
        {
            var alarm = new Alarm {
                Id = Guid.NewGuid(), Priority = priority, Category = category, Description = description,
                AlarmTypeDescription = category, ConditionSequence = "1", SourceState = 1, SourceStateDescription = "Active",
                Site = _data.Alarms.Select(a => a.Site).FirstOrDefault(), MessageDateTime = DateTimeOffset.Now
            };
            lock (_gate)
            {
                _data.Alarms.Add(alarm);
                _data.AlarmHistory[alarm.Id] = new List<AlarmHistoryEntry>();
                ChangeState(alarm, AlarmState.Pending, "System");
            }
            return alarm;
        }

        /// <summary>The alarm comes again: new condition sequence and time, back to Pending.</summary>
        public Alarm ReraiseAlarm(Guid id)
        {
            lock (_gate)
            {
                var alarm = FindAlarm(id);
                alarm.ConditionSequence = (int.Parse(alarm.ConditionSequence ?? "0") + 1).ToString();
                alarm.MessageDateTime = DateTimeOffset.Now;
                ChangeState(alarm, AlarmState.Pending, "System");
                return alarm;
            }
        }

        /// <summary>Sets the priority and/or the state (flags follow) and pushes the alarm.</summary>
        public Alarm ChangeAlarm(Guid id, int? priority = null, AlarmState? state = null)
        {
            lock (_gate)
            {
                var alarm = FindAlarm(id);
                alarm.Priority = priority ?? alarm.Priority;
                if (state.HasValue)
                {
                    ChangeState(alarm, state.Value, "System");
                }
                else
                {
                    Push(ChannelName.AlarmChannel, alarm);
                }
                return alarm;
            }
        }

        public void SendSourceServerDisconnect()
        {
            Push(ChannelName.SourceServerDisconnect, DateTimeOffset.Now);
        }

        /// <summary>Every session ends: the next call with its cookie (REST or hub) gets 401.</summary>
        public int EndAllSessions()
        {
            lock (_gate)
            {
                var count = _sessions.Count;
                _sessions.Clear();
                _hub.Close();
                return count;
            }
        }

        /// <summary>A card shown at the first door: pushed on the access channel.</summary>
        public AccessMessage PushAccessMessage(string badgeId, bool denied = false)
        {
            lock (_gate)
            {
                var site = _data.Badges.FirstOrDefault(s => s.Value.ContainsKey(badgeId));
                if (site.Value == null)
                {
                    throw new KeyNotFoundException("No badge " + badgeId + ".");
                }
                var badge = site.Value[badgeId];
                var cardholder = _data.Cardholders.FirstOrDefault(c => c.CardholderIdentifier == badge.CardholderIdentifier);
                var door = _data.Items.Select(i => i.Item).First(i => i.SystemItemFeatureSetKey == "Door");
                var message = new AccessMessage {
                    AccessDateTime = DateTimeOffset.Now, AccessType = denied ? AccessTypeEnum.Deny : AccessTypeEnum.Grant,
                    TerminalIdentifier = door.Key, TerminalName = door.Name, BadgeIdentifier = badgeId, BadgeNumber = badge.BadgeNumber,
                    CardholderIdentifier = badge.CardholderIdentifier, CardholderFirstName = badge.CardholderFirstName,
                    CardholderLastName = badge.CardholderLastName,
                    CardholderEmployeeIdentifier = cardholder == null ? null : cardholder.EmployeeIdentifier, SiteName = site.Key
                };
                Push(ChannelName.AccessMessageChannel, message);
                return message;
            }
        }

        private const string Help =
            "raise PRIORITY CATEGORY DESCRIPTION...   new pending alarm\n" +
            "reraise ALARM                            alarm comes again (pending, new sequence)\n" +
            "priority ALARM N | state ALARM STATE     change an alarm (STATE: Pending, Acknowledged, Responding, Completed)\n" +
            "disconnect                               push sourceServerDisconnect\n" +
            "heartbeat on|off                         start/stop heartbeats\n" +
            "endsessions                              end all sessions (next call gets 401)\n" +
            "access BADGE [deny]                      push an access message for a badge id\n" +
            "fail TEXT | fail off                     API calls whose path holds TEXT answer 500 (off: none)\n" +
            "help | quit                              (ALARM: its id or a unique start of it)";

        /// <summary>Runs one console command and returns the line to print.</summary>
        public string Execute(string consoleLine)
        {
            var words = (consoleLine ?? "").Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return "";
            }
            try
            {
                Alarm alarm;
                switch (words[0].ToLowerInvariant())
                {
                    case "help":
                        return Help;
                    case "raise":
                        alarm = RaiseAlarm(int.Parse(words[1]), words[2], string.Join(" ", words.Skip(3)));
                        return "raised alarm " + alarm.Id + " priority " + alarm.Priority;
                    case "reraise":
                        alarm = ReraiseAlarm(AlarmId(words[1]));
                        return "re-raised alarm " + alarm.Id + ", sequence " + alarm.ConditionSequence;
                    case "priority":
                        alarm = ChangeAlarm(AlarmId(words[1]), priority: int.Parse(words[2]));
                        return "alarm " + alarm.Id + " priority " + alarm.Priority;
                    case "state":
                        alarm = ChangeAlarm(AlarmId(words[1]), state: System.Enum.Parse<AlarmState>(words[2], true));
                        return "alarm " + alarm.Id + " " + alarm.AlarmStateDescription;
                    case "disconnect":
                        SendSourceServerDisconnect();
                        return "sent sourceServerDisconnect";
                    case "heartbeat":
                        Heartbeats = words[1].ToLowerInvariant() == "on";
                        return "heartbeats " + (Heartbeats ? "on" : "off");
                    case "endsessions":
                        return "ended " + EndAllSessions() + " session(s)";
                    case "access":
                        var message = PushAccessMessage(words[1], words.Length > 2 && words[2].ToLowerInvariant() == "deny");
                        return "access " + message.AccessType + " for badge " + message.BadgeNumber + " at " + message.TerminalName;
                    case "fail":
                        Failing = words[1].ToLowerInvariant() == "off" ? null : words[1];
                        return "failing " + (Failing ?? "nothing");
                    case "quit":
                        return "bye";
                    default:
                        return "unknown command '" + words[0] + "' (try help)";
                }
            }
            catch (Exception e)
            {
                return "error: " + e.Message;
            }
        }

        private Guid AlarmId(string start)
        {
            lock (_gate)
            {
                var matches = _data.Alarms.Where(a => a.Id.ToString().StartsWith(start, StringComparison.OrdinalIgnoreCase)).ToList();
                if (matches.Count != 1)
                {
                    throw new KeyNotFoundException("No single alarm matches '" + start + "'.");
                }
                return matches[0].Id;
            }
        }

        #endregion
    }
}
