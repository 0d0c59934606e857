/*
 * Wraps the building-security server's HTTP API for a mobile app: signing in, reading and acting
 * on alarms, doors and cardholders, and routing push-update callbacks to a lazily built messaging
 * client. Most calls build a RestSharp request on a relative "api/v1" path, add a language header
 * from CurrentCulture, run it on the one shared rest client and pass the response to AssertSuccess
 * for a typed result. Signin sets the rest client's BaseUrl and stores the signed-in user, whose
 * verification token the alarm-action, door-action and signout bodies carry. The messaging client
 * is built from that BaseUrl and cookie container on first use, so it needs Signin to have run
 * first.
 */
namespace VelmeNia.BuildingSecurity.Mobile
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;

    using RestSharp.Portable;
    using RestSharp.Portable.HttpClient;

    using VelmeNia.BuildingSecurity.Mobile.Enum;
    using VelmeNia.BuildingSecurity.Mobile.Models;
    using VelmeNia.BuildingSecurity.Mobile.Utility;

    /// <summary>
    /// Per-session state lives in instance fields: the signed-in user, the cached canned alarm
    /// responses and the messaging client. Only the messaging client is cleared again, by Signout
    /// or DestroyExistingMessageProcessingClient.
    /// </summary>
    public class BuildingSecurityMobileClient : IBuildingSecurityMobileClient
    {
        /// <summary>
        /// Either the injected client or the one the constructor builds. Every request in this
        /// class runs through it, and Signin overwrites its BaseUrl.
        /// </summary>
        readonly IRestClient _restClient;
        #region Fields

        /// <summary>
        /// Created on first read of MessagingClient, replaced by its setter, and disposed and
        /// nulled by Signout and DestroyExistingMessageProcessingClient.
        /// </summary>
        private IMessageProcessingClient _messageProcessingClient;
        /// <summary>
        /// Assigned only when the constructor builds its own client; it stays null when a client is
        /// injected.
        /// </summary>
        private readonly CookieContainer _cookieContainer;
        /// <summary>
        /// Assigned only after a successful signin response. Its VerificationToken goes into every
        /// alarm-action, item-action and signout body.
        /// </summary>
        private User _user;
        /// <summary>
        /// Cache for GetPredefinedResponses; null and empty both count as not yet loaded.
        /// </summary>
        private IList<string> _cannedAlarmResponses;

        /// <summary>
        /// Run just before each virtual-path probe in GetVirtualPathRoot.
        /// </summary>
        private readonly Action _serverCertificateValidationAction;
        /// <summary>
        /// Used only as the third argument when MessagingClient builds a MessageProcessingClient.
        /// </summary>
        private readonly string _appName;

        #endregion

        #region Constructor

        /// <summary>
        /// currentCulture is stored in CurrentCulture and sent as the language header on every
        /// request except signout and the virtual-path probe.
        /// </summary>
        public BuildingSecurityMobileClient(string appName,
                                            Action serverCertificateValidationAction = null,
                                            IRestClient client = null,
                                            string currentCulture = null)
        {
            _appName = appName;
            _restClient = client;
            _serverCertificateValidationAction = serverCertificateValidationAction;
            CurrentCulture = currentCulture;

            // With an injected client the constructor stops here, so no cookie container is made
            // and RestClientHelper.RestClient is left untouched.
            if (_restClient != null)
            {
                return;
            }

            _cookieContainer = new CookieContainer();
            // IgnoreResponseStatusCode makes error statuses return as responses rather than
            // exceptions, so the AssertSuccess and RestClientHelper checks see them.
            _restClient = new RestClient()
            {
                CookieContainer = _cookieContainer,
                IgnoreResponseStatusCode = true
            };

            // Publishes the built client through the static RestClientHelper.RestClient; it is set
            // only on this path.
            RestClientHelper.RestClient = _restClient;
        }
        #endregion

        #region Properties

        public string CurrentCulture { get; private set; }

        #endregion

        #region Alarms

        public async Task<AlarmResponse> GetAlarms()
        {
            var request = new RestRequest("api/v1/alarms");

            request.AddLanguageHeader(CurrentCulture);

            var result = await _restClient.Execute(request).AssertSuccess<AlarmResponse>();

            return result;
        }

        public async Task<IEnumerable<string>> GetPredefinedResponses()
        {
            // The server is asked only while the cache is null or empty. An empty list from the
            // server is stored but fetched again next time, and a null result leaves the field
            // null, so null is returned.
            if (_cannedAlarmResponses == null || !_cannedAlarmResponses.Any())
            {
                var request = new RestRequest("api/v1/alarmresponses");
                request.AddLanguageHeader(CurrentCulture);
                var result = await _restClient.Execute(request)
                    .AssertSuccess<IEnumerable<string>>();
                if (result != null)
                {
                    _cannedAlarmResponses = result.ToList();
                }
            }
            return _cannedAlarmResponses;
        }

        public async Task<IEnumerable<AlarmActionResponse>> RespondToAlarms(IEnumerable<Alarm> alarms, string response)
        {
            // Each alarm becomes an Id and ConditionSequence pair, sent with the signed-in user's
            // verification token and the free-text response, so Signin must have succeeded first.
            var input = new AlarmActionInput(alarms.Select(t => new AlarmIdSequence(t.Id, t.ConditionSequence)).ToList(),
                                             _user.VerificationToken,
                                             response);
            var request = new RestRequest("api/v1/alarms/respond", Method.POST);
            request.AddLanguageHeader(CurrentCulture);
            request.AddBody(input);
            var result = await _restClient.Execute(request)
                                          .AssertSuccess<IEnumerable<AlarmActionResponse>>();

            return result;
        }

        public async Task<IEnumerable<AlarmDisplayOption>> GetAlarmDisplayOptions()
        {
            var request = new RestRequest("api/v1/alarmdisplayoptions");
            request.AddLanguageHeader(CurrentCulture);
            var result = await _restClient.Execute(request)
                                          .AssertSuccess<IEnumerable<AlarmDisplayOption>>();
            return result;
        }

        /// <summary>
        /// Same body shape as RespondToAlarms but with no response text; only the endpoint differs
        /// from CompleteAlarms.
        /// </summary>
        public async Task<IEnumerable<AlarmActionResponse>> AcknowledgeAlarms(List<Alarm> alarms)
        {
            var input = new AlarmActionInput(alarms.Select(t => new AlarmIdSequence(t.Id, t.ConditionSequence)).ToList(),
                                             _user.VerificationToken,
                                             null);
            var request = new RestRequest("api/v1/alarms/acknowledge", Method.POST);
            request.AddLanguageHeader(CurrentCulture);
            request.AddBody(input);
            var result = await _restClient.Execute(request)
                                          .AssertSuccess<IEnumerable<AlarmActionResponse>>();

            return result;
        }

        public async Task<IEnumerable<AlarmActionResponse>> CompleteAlarms(List<Alarm> alarms)
        {
            var input = new AlarmActionInput(alarms.Select(t => new AlarmIdSequence(t.Id, t.ConditionSequence)).ToList(),
                                             _user.VerificationToken,
                                             null);
            var request = new RestRequest("api/v1/alarms/complete", Method.POST);
            request.AddLanguageHeader(CurrentCulture);
            request.AddBody(input);
            var result = await _restClient.Execute(request).AssertSuccess<IEnumerable<AlarmActionResponse>>();

            return result;
        }

        /// <summary>
        /// Pages through one alarm's history. The start keys mark where the page begins,
        /// isOrderDesc picks the sort direction, and records caps the page size, 50 by default.
        /// </summary>
        public async Task<AlarmHistoryResponse> GetAlarmHistoryEntry(Guid alarmId,
                                                                     DateTimeOffset? timeStartKey = null,
                                                                     Guid? guidStartKey = null,
                                                                     bool isOrderDesc = true,
                                                                     int records = 50)
        {
            var request = new RestRequest("api/v1/alarms/{alarmId}/alarmhistory");
            request.AddLanguageHeader(CurrentCulture);
            // A missing start key is sent as the literal text "null". A time is converted to UTC
            // and written in round-trip "o" format, so 10:00 at offset +02:00 goes out as 08:00
            // with a Z suffix.
            request.AddUrlSegment("alarmId",
                                  alarmId.ToString())
                   .AddQueryParameter("timeStartKey",
                                      (timeStartKey.HasValue
                                           ? timeStartKey
                                               .Value
                                               .UtcDateTime
                                               .ToString("o")
                                           : "null"))
                   .AddQueryParameter("guidStartKey",
                                      (guidStartKey
                                           .HasValue
                                           ? guidStartKey
                                               .ToString()
                                           : "null"))
                   .AddQueryParameter("order",
                                      (isOrderDesc
                                           ? "DESC"
                                           : "ASC"))
                   .AddQueryParameter("records", records);
            var result = await _restClient.Execute(request).AssertSuccess<AlarmHistoryResponse>();
            return result;
        }

        /// <summary>
        /// Alarm and item subscriptions only forward to MessagingClient; the first one creates it
        /// from the current BaseUrl and cookies.
        /// </summary>
        public void SubscribeForAlarmUpdates(Action<Alarm> onUpdate)
        {
            MessagingClient.SubscribeForAlarmUpdates(onUpdate);
        }

        public void UnSubscribeForAlarmUpdates(Action<Alarm> onUpdate)
        {
            MessagingClient.UnSubscribeForAlarmUpdates(onUpdate);
        }

        #endregion

        #region Doors

        /// <summary>
        /// A null list gives an empty list. Only items whose SystemItemFeatureSetKey is exactly
        /// "Door" (case-sensitive) are kept, mapped to Key and Name only, and sorted by name.
        /// </summary>
        private IEnumerable<Door> MapItemToDoor(IEnumerable<Item> items)
        {
            return items == null
                       ? new List<Door>()
                       : items.Where(item => item.SystemItemFeatureSetKey == "Door")
                              .Select(item => new Door { Identifier = item.Key,
                                                         Name = item.Name })
                              .OrderBy(door => door.Name)
                              .ToList();
        }

        /// <summary>
        /// Reads the plain item list, so the doors carry no state, status or colour; GetDoorList
        /// supplies those.
        /// </summary>
        public async Task<IEnumerable<Door>> GetDoors()
        {
            var request = new RestRequest("api/v1/items");
            request.AddLanguageHeader(CurrentCulture);
            var result = MapItemToDoor(await _restClient.Execute(request)
                                                        .AssertSuccess<List<Item>>());
            return result;
        }

        /// <summary>
        /// Posts DoorsAction.UnlockAll to the type-wide action endpoint with the type query set to
        /// "controller".
        /// </summary>
        public async Task UnlockAllDoors()
        {
            await ExecuteActionOnItemType("controller", DoorsAction.UnlockAll);
        }

        public async Task LockAllDoors()
        {
            await ExecuteActionOnItemType("controller", DoorsAction.LockAll);
        }

        public void SubscribeForItemStatusUpdates(Action<ItemInstanceStatus> onUpdate)
        {
            MessagingClient.SubscribeForItemStatusUpdates(onUpdate);
        }

        public void UnSubscribeForItemStatusUpdates(Action<ItemInstanceStatus> onUpdate)
        {
            MessagingClient.UnSubscribeForItemStatusUpdates(onUpdate);
        }

        #endregion

        #region Doors (DC4 Commands APIs)

        /// <summary>
        /// A positive minutesToUnlock selects a timed override with an "overrideDuration" parameter
        /// holding the minutes as text, so 15 sends "15". Zero or a negative value unlocks for
        /// access time with no parameters.
        /// </summary>
        public async Task UnlockDoor(string id, int minutesToUnlock = 0)
        {
            var action = (minutesToUnlock > 0) ? DoorAction.OverrideTimed : DoorAction.UnlockForAccessTime;
            var input = (minutesToUnlock > 0)
                            ? new ItemActionRequest {
                                                        parameters = new[] {
                                                                               new ActionParameter {
                                                                                                       Name =
                                                                                                           "overrideDuration",
                                                                                                       Value =
                                                                                                           minutesToUnlock
                                                                                                               .ToString()
                                                                                                   }
                                                                           }
                                                    }
                            : null;
            await ExecuteItemAction(id,
                                    action,
                                    input);
        }

        /// <summary>
        /// Locking is sent as a return to normal operation rather than as an explicit lock.
        /// </summary>
        public async Task LockDoor(string id)
        {
            await ExecuteItemAction(id, DoorAction.ReturnToNormalOperation);
        }

        #endregion

        #region Doors (DC4 Status APIs)

        /// <summary>
        /// The callback is subscribed after the status fetch and before the null check, so it stays
        /// registered even when no statuses come back.
        /// </summary>
        public async Task<IEnumerable<Door>> GetDoorList(Action<ItemInstanceStatus> onUpdate = null)
        {
            var doorList = new List<Door>();
            var itemStatuses = await GetItemsStatuses("door");

            if (onUpdate != null)
            {
                SubscribeForItemStatusUpdates(onUpdate);
            }

            if (itemStatuses == null)
            {
                return doorList;
            }

            foreach (var itemStatus in itemStatuses)
            {
                // The consolidated entry is matched on StatusId, while the security colour below
                // is matched on StateId; a missing entry yields an empty string.
                var itemConsolidatedStatus = itemStatus.Statuses.FirstOrDefault(status => status.StatusId == ItemStatus.Consolidated);
                var itemConsolidatedStatusDisplayableStatus = itemConsolidatedStatus != null
                                                                  ? itemConsolidatedStatus.DisplayableStatus
                                                                  : string.Empty;

                var itemSecurityColorState = itemStatus.Statuses.FirstOrDefault(status => status.StateId == ItemStatus.SecurityColor);
                var itemSecurityColorStateText = itemSecurityColorState != null
                                                     ? itemSecurityColorState.StateText
                                                     : string.Empty;

                var itemConsolidatedStatusState = itemConsolidatedStatus != null
                                                      ? itemConsolidatedStatus.StateId
                                                      : string.Empty;
                DoorStateEnum doorEnumState;
                // Parsing ignores case, so a StateId matching a DoorStateEnum name in any casing
                // succeeds, and by Enum.TryParse rules a numeric string parses too. An empty or
                // unmatched string gives Unknown.
                var doorStateEnum = System.Enum.TryParse(itemConsolidatedStatusState, true, out doorEnumState)
                                        ? doorEnumState
                                        : DoorStateEnum.Unknown;

                var door =
                    new Door {
                                 DoorState = doorStateEnum,
                                 DoorStatus = itemConsolidatedStatusDisplayableStatus,
                                 Identifier = itemStatus.Item.Key,
                                 Name = itemStatus.Item.Name,
                                 SecurityColor = itemSecurityColorStateText
                             };

                doorList.Add(door);
            }
            // OrderBy is lazy here, so sorting runs when the caller enumerates the result.
            return doorList.OrderBy(door => door.Name);
        }
        #endregion

        #region Cardholders

        /// <summary>
        /// Cardholder lookups put the Guid into the URL path through AddUrlSegment; the detail and
        /// image calls differ only in endpoint and result type.
        /// </summary>
        public async Task<Cardholder> GetCardHolderDetail(Guid id)
        {
            var request = new RestRequest("api/v1/cardholders/{id}");
            request.AddLanguageHeader(CurrentCulture);
            request.AddUrlSegment("id", id.ToString());
            var result = await _restClient.Execute(request)
                                          .AssertSuccess<Cardholder>();
            return result;
        }

        public async Task<CardholderImageResponse> GetCardHolderImage(Guid id)
        {
            var request = new RestRequest("api/v1/cardholders/{id}/image");
            request.AddLanguageHeader(CurrentCulture);
            request.AddUrlSegment("id", id.ToString());
            var result = await _restClient.Execute(request)
                                          .AssertSuccess<CardholderImageResponse>();
            return result;
        }

        /// <summary>
        /// The badge id and the site name are both path segments, so each must be non-null for the
        /// URL to be built.
        /// </summary>
        public async Task<Badge> GetBadgeInfo(string id, string siteName)
        {
            var request = new RestRequest("api/v1/sites/{siteName}/badges/{id}");
            request.AddLanguageHeader(CurrentCulture);
            request.AddUrlSegment("id", id);
            request.AddUrlSegment("siteName", siteName);
            var result = await _restClient.Execute(request)
                                          .AssertSuccess<Badge>();
            return result;
        }

        public void SubscribeForCardholderUpdates(Action<AccessMessage> onUpdate)
        {
            MessagingClient.SubscribeForCardholderUpdates(onUpdate);
        }

        public void UnSubscribeForCardholderUpdates(Action<AccessMessage> onUpdate)
        {
            MessagingClient.UnSubscribeForCardholderUpdates(onUpdate);
        }

        #endregion

        #region Private

        /// <summary>
        /// The feature-set id goes in the "type" query string; GetDoorList passes "door".
        /// </summary>
        private async Task<IEnumerable<ItemStatuses>> GetItemsStatuses(string systemItemFeatureSetId)
        {
            var request = new RestRequest("api/v1/items/statuses");
            request.AddParameter("type",
                                 systemItemFeatureSetId,
                                 ParameterType.QueryString);
            request.AddLanguageHeader(CurrentCulture);
            var result = await _restClient.Execute(request)
                                          .AssertSuccess<IEnumerable<ItemStatuses>>();
            return result;
        }

        /// <summary>
        /// Used by UnlockDoor and LockDoor. The body always carries the verification token, plus
        /// the action parameters, or null when no request object is given.
        /// </summary>
        private async Task ExecuteItemAction(string itemId,
                                             string actionId,
                                             ItemActionRequest itemActionParameters = null)
        {
            var request = new RestRequest("api/v1/items/{itemId}/action/{actionId}", Method.POST);
            request.AddLanguageHeader(CurrentCulture);
            request.AddBody(new {
                                  verificationToken = _user.VerificationToken,
                                  parameters =
                                      itemActionParameters != null
                                          ? itemActionParameters.parameters
                                          : null
                              });
            request.AddUrlSegment("itemId", itemId);
            request.AddUrlSegment("actionId", actionId);
            await _restClient.Execute(request)
                             .AssertSuccess();
        }

        /// <summary>
        /// Applies one action to every item of a type in a single post, used by UnlockAllDoors and
        /// LockAllDoors; the body carries only the verification token.
        /// </summary>
        private async Task ExecuteActionOnItemType(string type,
                                                   string actionId)
        {
            var request = new RestRequest("api/v1/items/action/{actionId}", Method.POST);
            request.AddLanguageHeader(CurrentCulture);
            request.AddBody(new {
                                  verificationToken = _user.VerificationToken
                              });
            request.AddUrlSegment("actionId", actionId);
            request.AddParameter("type",
                                 type,
                                 ParameterType.QueryString);
            await _restClient.Execute(request)
                             .AssertSuccess();
        }

        #endregion

        #region Common

        /// <summary>
        /// The getter builds the messaging client once from the rest client's current BaseUrl and
        /// CookieContainer, then reuses it. The setter replaces it without disposing the previous
        /// instance.
        /// </summary>
        public IMessageProcessingClient MessagingClient
        {
            get { return _messageProcessingClient ?? (_messageProcessingClient = new MessageProcessingClient(_restClient.BaseUrl, _restClient.CookieContainer, _appName)); }
            set { _messageProcessingClient = value; }
        }

        /// <summary>
        /// Any exception from Dispose is discarded. If Dispose throws, the field keeps the old
        /// instance because the null assignment is skipped.
        /// </summary>
        public void DestroyExistingMessageProcessingClient()
        {
            try
            {
                if (_messageProcessingClient != null)
                {
                    _messageProcessingClient.Dispose();
                    _messageProcessingClient = null;
                }
            }
            catch (Exception)
            {
            }
        }

        public async Task<SigninResult> Signin(string userName,
                                               string password,
                                               string server,
                                               string path = "/p2000webui")
        {
            var uriBuilder = new UriBuilder { Host = server,
                                              Scheme = "https",
                                              Path = GetFormattedPath(path) };
            var virtualPath = await GetVirtualPathRoot(uriBuilder.Uri,
                                                       _restClient);
            if (!string.IsNullOrEmpty(virtualPath))
            {
                uriBuilder.Path = GetFormattedPath(virtualPath);
            }
            var signinStatus = await Signin(userName,
                                            password,
                                            uriBuilder.Uri);
            // The user is returned only when the status is Authorized; otherwise the result
            // carries just the status.
            var data = signinStatus == SigninStatus.Authorized
                           ? new SigninResult { Status = signinStatus,
                                                User = _user }
                           : new SigninResult { Status = signinStatus };
            return data;
        }

        private async Task<SigninStatus> Signin(string userName,
                                                string password,
                                                Uri uri)
        {
            // BaseUrl is changed before the request and stays changed even if signin fails, so
            // later calls and a later messaging client use this server.
            _restClient.BaseUrl = uri;
            var request = new RestRequest(new Uri("api/v1/system/signin", UriKind.Relative), Method.POST);
            request.AddLanguageHeader(CurrentCulture);
            request.AddBody(new {
                                  userName,
                                  password
                              });
            // _user is replaced only on success, so a failed signin leaves any earlier user and
            // token in place.
            var response = await _restClient.Execute<User>(request);
            if (RestClientHelper.IsSuccesful(response))
            {
                _user = response.Data;
            }

            return RestClientHelper.SigninStatus(response);
        }

        /// <summary>
        /// The messaging client is disposed before the signout request is sent. The request carries
        /// no language header, and the result is only whether the server reported success. _user is
        /// not cleared.
        /// </summary>
        public async Task<bool> Signout()
        {
            if (_messageProcessingClient != null)
            {
                _messageProcessingClient.Dispose();
                _messageProcessingClient = null;
            }
            var request = new RestRequest(new Uri("api/v1/system/signout", UriKind.Relative), Method.POST);
            request.AddBody(new {
                                  verificationToken = _user.VerificationToken
                              });
            var response = await _restClient.Execute(request);
            return RestClientHelper.IsSuccesful(response);
        }

        /// <summary>
        /// Returns the server's virtual path root, or an empty string when the probe fails, so the
        /// caller keeps the path it was given.
        /// </summary>
        private async Task<string> GetVirtualPathRoot(Uri uri,
                                                      IRestClient client)
        {
            var result = "";
            var cookieContainer = new CookieContainer();
            // An existing client is reused only if it already has a BaseUrl on the same host, and
            // then the query goes to that base rather than to uri. Otherwise a one-off client with
            // its own cookie container is built, so cookies from this probe never reach the main
            // client.
            var restClient = (client != null && client.BaseUrl != null && client.BaseUrl.Host == uri.Host)
                                 ? client
                                 : new RestClient {
                                                      CookieContainer = cookieContainer,
                                                      BaseUrl = uri,
                                                      IgnoreResponseStatusCode = true
                                                  };
            var request = new RestRequest(new Uri("api/v1/system/virtualpathroot", UriKind.Relative), Method.GET);
            // The certificate-validation callback runs before every probe, ahead of the first
            // network request in Signin.
            if (_serverCertificateValidationAction != null)
            {
                _serverCertificateValidationAction();
            }
            var response = await restClient.Execute<string>(request);
            if (RestClientHelper.IsSuccesful(response))
            {
                result = response.Data;
            }
            return result;
        }

        /// <summary>
        /// Appends a trailing slash unless one is already there: "a" becomes "a/" and "a/" stays
        /// unchanged.
        /// </summary>
        private static string GetFormattedPath(string path)
        {
            return path.EndsWith("/") ? path : path + "/";
        }

        #endregion

        #region Messaging

        /// <summary>
        /// The heartbeat, source-server, unauthorization and SignalR subscription methods below all
        /// forward to MessagingClient, so any of them may be the first to create it.
        /// </summary>
        public void SubscribeForHeartbeatChannelPushedUpdates(Action<DateTimeOffset> onUpdate)
        {
            MessagingClient.SubscribeForHeartbeatChannelPushedUpdates(onUpdate);
        }

        public void UnSubscribeForHeartbeatChannelPushedUpdates(Action<DateTimeOffset> onUpdate)
        {
            MessagingClient.UnSubscribeForHeartbeatChannelPushedUpdates(onUpdate);
        }

        public void SubscribeForSourceServerDisconnectionUpdates(Action<DateTimeOffset> onUpdate)
        {
            MessagingClient.SubscribeForSourceServerDisconnectionUpdates(onUpdate);
        }

        public void UnSubscribeForSourceServerDisconnectionUpdates(Action<DateTimeOffset> onUpdate)
        {
            MessagingClient.UnSubscribeForSourceServerDisconnectionUpdates(onUpdate);
        }

        public void SubscribeForUnauthorizationUpdates(Action onUpdate)
        {
            MessagingClient.SubscribeForUnauthorizationUpdates(onUpdate);
        }

        public void UnSubscribeForUnauthorizationUpdates(Action onUpdate)
        {
            MessagingClient.UnSubscribeForUnauthorizationUpdates(onUpdate);
        }

        public void SubscribeForSignalrDisconnectionUpdates(Action onUpdate)
        {
            MessagingClient.SubscribeForSignalrDisconnectionUpdates(onUpdate);
        }

        public void UnSubscribeForSignalrDisconnectionUpdates(Action onUpdate)
        {
            MessagingClient.UnSubscribeForSignalrDisconnectionUpdates(onUpdate);
        }

        #endregion
    }
}
