using Android.App;
using Android.Content;
using VelmeNia.BuildingSecurity.Mobile;
using VelmeNia.BuildingSecurity.Mobile.Models;
using System;
using System.Threading.Tasks;

namespace AndroidHelper
{
    /// <summary>
    /// Handles session actvity for log-in
    /// </summary>
    public static class SessionHelper
    {
        /// <summary>
        /// User name key
        /// </summary>
        public const string UserNameField = "userName";

        /// <summary>
        /// Server details key
        /// </summary>
        public const string ServerNameField = "serverName";

        /// <summary>
        /// Path key
        /// </summary>
        public const string PathField = "pathName";

        /// <summary>
        /// Login settings key
        /// </summary>
        public const string Login = "login";

        /// <summary>
        /// Used both when no path is stored and when SignIn receives a null or empty path.
        /// </summary>
        private const string DefaultPath = "/p2000webui";

        /// <summary>
        /// Mobile client used to sign in again and keep the session active.
        /// </summary>
        public static IBuildingSecurityMobileClient MobileClient { get; set; }

        /// <summary>
        ///  Signin to keep connectivity alive.
        /// </summary>
        /// <param name="activity">Current activity class</param>
        /// <param name="keepSessionSuccessHandler">Keep session success handler</param>
        /// <param name="keepSessionErrorHandler">Keep session error handler</param>
        private static async void KeepSessionActive(
            Activity activity, Action keepSessionSuccessHandler, Action keepSessionErrorHandler)
        {
            // Being async void, this returns to OnActivityResume at the first await, and its
            // exceptions cannot be observed by the caller. The preferences stay open until sign-in
            // finishes.
            using (var preferences = activity.ApplicationContext.GetSharedPreferences(Login, FileCreationMode.Private))
            {
                // A missing username gives an empty string. SetPasswordForUsername never stores an
                // empty name, so the password lookup then returns null.
                var username = preferences.GetString(UserNameField, string.Empty);
                var serverName = preferences.GetString(ServerNameField, string.Empty);
                var path = preferences.GetString(PathField, DefaultPath);
                var password = AccountStoreHelper.GetPasswordForUsername(activity, username);

                // Signin again to make the user state active by getting a new session token.
                await SignIn(username, password, serverName, path, keepSessionSuccessHandler, keepSessionErrorHandler);
            }
        }

        /// <summary>
        /// Signs in and invokes the handler matching the result.
        /// </summary>
        /// <param name="userName">username</param>
        /// <param name="password">password</param>
        /// <param name="serverName">server name</param>
        /// <param name="path">path</param>
        /// <param name="successHandler">Success handler</param>
        /// <param name="errorHandler">Error handler</param>
        public static async Task SignIn(string userName, string password, string serverName, string path, Action successHandler, Action errorHandler)
        {
            // No client after a restart before any sign-in: there is no session to keep.
            if (MobileClient == null)
            {
                errorHandler();
                return;
            }

            // A cancelled or faulted sign-in becomes null, so the failure reaches errorHandler
            // instead of throwing from task.Result.
            var signinResult = await MobileClient.Signin(
                userName, password, serverName, string.IsNullOrEmpty(path) ? DefaultPath : path)
                .ContinueWith(
                task =>
                {
                    if (task.IsCanceled || task.IsFaulted)
                    {
                        return null;
                    }

                    return task.Result;
                });

            // Only an Authorized status counts as success. A null result or any other status calls
            // errorHandler.
            if (signinResult != null && SigninStatus.Authorized == signinResult.Status)
            {
                // Runs before successHandler, so work in the handler (re-subscribing channels, as
                // from OnActivityResume) happens after the old message processing client is
                // destroyed.
                MobileClient.DestroyExistingMessageProcessingClient();
                successHandler();
            }
            else
            {
                errorHandler();
            }
        }

        /// <summary>
        /// intializes resume actvity for existing session
        /// </summary>
        /// <param name="activity">Current instance of activity</param>
        public static void OnActivityResume(Activity activity, Action unsubscribeSignalRChannels = null, Action subscribeSignalRChannels = null)
        {
            // Channels are dropped at once, before sign-in. They are subscribed again only on
            // success, because the error handler does nothing and leaves them unsubscribed.
            if (unsubscribeSignalRChannels != null)
            {
                unsubscribeSignalRChannels();
            }

            KeepSessionActive(activity,
                () =>
            {
                    if (subscribeSignalRChannels != null)
                    {
                        subscribeSignalRChannels();
                    }
                },
                () => { });
        }
    }
}
