/*
 * Checks the client's rules without a server: which sign-in status a response status gives, how
 * AssertSuccess turns failed or faulted response tasks into exceptions and notifies unauthorized
 * subscribers, which text DisplayMessageForException passes to its callback, alarm ordering, card
 * type names and the pseudo client's doors. Responses come from the private Response stub through
 * Answer, which wraps it in an already completed task, so nothing goes over the network. The
 * unauthorized test attaches a counter to RestClientHelper's static subscription and detaches it
 * in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using RestSharp.Portable;
using VelmeNia.BuildingSecurity.Mobile;
using VelmeNia.BuildingSecurity.Mobile.Enum;
using VelmeNia.BuildingSecurity.Mobile.Exceptions;
using VelmeNia.BuildingSecurity.Mobile.Models;
using VelmeNia.BuildingSecurity.Mobile.Utility;
using Xunit;

namespace AlarmManager.Tests
{
    /// <summary>The rules of 003 that its jobs rest on, without a server.</summary>
    public class ClientRulesTests
    {
        /// <summary>
        /// Bare response stub; the tests set only the status code and its description.
        /// </summary>
        private class Response : IRestResponse
        {
            public HttpStatusCode StatusCode { get; set; }
            public string StatusDescription { get; set; }
            public string ContentType { get; set; }
        }

        private static Task<IRestResponse> Answer(HttpStatusCode code)
        {
            // The description is "status " plus the numeric code, so 401 gives "status 401", which
            // the AssertSuccess test expects as the exception message.
            return Task.FromResult<IRestResponse>(new Response { StatusCode = code, StatusDescription = "status " + (int)code });
        }

        [Theory]
        [InlineData(HttpStatusCode.OK, SigninStatus.Authorized)]
        [InlineData(HttpStatusCode.NoContent, SigninStatus.Authorized)]
        [InlineData(HttpStatusCode.NotFound, SigninStatus.ServerNotFound)]
        [InlineData(HttpStatusCode.InternalServerError, SigninStatus.Unauthorized)]
        public void SigninStatusFollowsTheStatusCode(HttpStatusCode code, SigninStatus expected)
        {
            // The cases fix the mapping: 200 and 204 give Authorized, 404 ServerNotFound, and 500
            // Unauthorized.
            Assert.Equal(expected, new Response { StatusCode = code }.SigninStatus());
        }

        [Fact]
        public async Task AssertSuccessReportsUnauthorizedAndOtherFailures()
        {
            var raised = 0;
            Action onUnauthorized = () => raised++;
            // The subscription stays on RestClientHelper past this test, so the finally block
            // removes it; otherwise later tests would still raise this counter.
            RestClientHelper.SubscribeForUnauthorizationUpdates(onUnauthorized);
            try
            {
                var unauthorized = await Assert.ThrowsAsync<AuthenticationRequiredException>(() => Answer(HttpStatusCode.Unauthorized).AssertSuccess());
                Assert.Equal("status 401", unauthorized.Message);
                // The 401 raised the subscribers once while also throwing
                // AuthenticationRequiredException.
                Assert.Equal(1, raised);

                var failed = await Assert.ThrowsAsync<BuildingSecurityMobileException>(() => Answer(HttpStatusCode.InternalServerError).AssertSuccess());
                Assert.Equal("status 500", failed.Message);
                // A faulted task holding an AggregateException is expected to come out as
                // BuildingSecurityMobileException with the inner exception's message, "no route".
                var faulted = await Assert.ThrowsAsync<BuildingSecurityMobileException>(
                    () => Task.FromException<IRestResponse>(new AggregateException(new InvalidOperationException("no route"))).AssertSuccess());
                Assert.Equal("no route", faulted.Message);
                // Still 1: neither the 500 nor the faulted task notifies the unauthorized
                // subscribers.
                Assert.Equal(1, raised);
                // A success code passes the same response through.
                Assert.Equal(HttpStatusCode.Accepted, (await Answer(HttpStatusCode.Accepted).AssertSuccess()).StatusCode);
            }
            finally
            {
                RestClientHelper.UnSubscribeForUnauthorizationUpdates(onUnauthorized);
            }
        }

        [Fact]
        public void DisplayMessageForExceptionPicksTheMessage()
        {
            string shown = null;
            Action<string> show = m => shown = m;

            // Expected choice: an inner AuthenticationRequiredException gives its own message
            // unless a third argument overrides it, an inner BuildingSecurityMobileException gives
            // its message, and anything else gives the generic text.
            new Exception("outer").DisplayMessageForException(show, "generic");
            Assert.Equal("generic", shown);
            new Exception("outer", new AuthenticationRequiredException("expired at server")).DisplayMessageForException(show, "generic");
            Assert.Equal("expired at server", shown);
            new Exception("outer", new AuthenticationRequiredException("expired at server")).DisplayMessageForException(show, "generic", "sign in again");
            Assert.Equal("sign in again", shown);
            new Exception("outer", new BuildingSecurityMobileException("door offline")).DisplayMessageForException(show, "generic");
            Assert.Equal("door offline", shown);
            new Exception("outer", new InvalidOperationException("inner")).DisplayMessageForException(show, "generic");
            Assert.Equal("generic", shown);
        }

        [Fact]
        public void SortedAlarmsComeNewestFirstThenByPriority()
        {
            var now = DateTimeOffset.Now;
            var alarms = new List<Alarm>
            {
                new Alarm { Description = "old", MessageDateTime = now.AddMinutes(-5), Priority = 1 },
                new Alarm { Description = "new low", MessageDateTime = now, Priority = 9 },
                new Alarm { Description = "new high", MessageDateTime = now, Priority = 2 }
            };
            // Both new alarms share a time, so priority decides and 2 comes before 9; the older
            // one is last although its priority of 1 is lowest, so time is compared first.
            Assert.Equal(new[] { "new high", "new low", "old" }, alarms.ToSortedAlarmsList().Select(a => a.Description));
        }

        [Fact]
        public void CardTypeNames()
        {
            Assert.Equal("Regular", CardType.Regular.ToCardTypeString());
            Assert.Equal("Visitor", CardType.Visitor.ToCardTypeString());
            // An undefined value such as 7 is named "None".
            Assert.Equal("None", ((CardType)7).ToCardTypeString());
        }

        [Fact]
        public async Task PseudoClientGivesTheSameSixDoors()
        {
            var client = new PseudoBuildingSecurityMobileClient();
            var doors = (await client.GetDoors()).ToList();
            Assert.Equal(6, doors.Count);
            // The sixth door has no security colour.
            Assert.Null(doors[5].SecurityColor);
            // Repeated calls return the very same instance, not a fresh list.
            Assert.Same(await client.GetDoors(), await client.GetDoors());
        }
    }
}
