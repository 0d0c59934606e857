using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using VelmeNia.BuildingSecurity.Mobile;
using VelmeNia.BuildingSecurity.Mobile.Models;
using Xunit;

namespace AlarmManager.Tests
{
    /// <summary>Starts the stand-in security server in-process before each test (fresh data) and
    /// stops it after, first dropping the hub connections of the clients made here.</summary>
    public abstract class ServerTest : IAsyncLifetime
    {
        private readonly List<BuildingSecurityMobileClient> _clients = new List<BuildingSecurityMobileClient>();

        protected SecurityServer.Server Server { get; private set; }

        public async Task InitializeAsync()
        {
            Server = await SecurityServer.Server.StartAsync();
        }

        public async Task DisposeAsync()
        {
            _clients.ForEach(client => client.DestroyExistingMessageProcessingClient());
            await Server.StopAsync();
        }

        protected BuildingSecurityMobileClient NewClient(string appName)
        {
            var client = new BuildingSecurityMobileClient(appName);
            _clients.Add(client);
            return client;
        }

        protected async Task<BuildingSecurityMobileClient> SignIn(string appName, string user = "operator", string password = "operator1")
        {
            var client = NewClient(appName);
            Assert.Equal(SigninStatus.Authorized, (await client.Signin(user, password, "localhost")).Status);
            return client;
        }

        /// <summary>Subscribes at once; the task ends with the first value that matches, or
        /// fails after 10 s.</summary>
        protected static async Task<T> Next<T>(Action<Action<T>> subscribe, Func<T, bool> match = null)
        {
            var received = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            subscribe(value => {
                if (match == null || match(value))
                {
                    received.TrySetResult(value);
                }
            });
            if (await Task.WhenAny(received.Task, Task.Delay(TimeSpan.FromSeconds(10))) != received.Task)
            {
                throw new TimeoutException("Nothing matching came within 10 s.");
            }
            return await received.Task;
        }

        /// <summary>Waits for a heartbeat, so the hub connection is up and its channels are
        /// subscribed before the test makes the server push.</summary>
        protected static Task Live(IBuildingSecurityMobileClient client)
        {
            return Next<DateTimeOffset>(client.SubscribeForHeartbeatChannelPushedUpdates);
        }
    }
}
