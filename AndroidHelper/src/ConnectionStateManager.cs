/*
 * Watches connectivity and, when it is lost, shows a warning banner with the time of the drop
 * inside a container view of the current activity. A ConnectionMonitor built from the mobile
 * client and IsNetworkConnected reports state changes to OnConnectionStateChange. That method
 * records the time and calls DisplayDisconnectionMessage, which rebuilds the banner on the UI
 * thread. SubscribeForConnectionUpdatesOnActivity must run first: it sets the activity and context
 * and creates the monitor that Unsubscribe and the banner code rely on.
 */
using System;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Views;
using Android.Widget;
using VelmeNia.BuildingSecurity.Mobile;

namespace AndroidHelper
{
    public class ConnectionStateManager
    {
        private const string DateTimeFormat = "d MMM yyyy h:mm tt";
        private const string TimeStampFormat = "h:mm tt";
        private const int WarningIconId = 1;
        private const int CloseButtonId = 2;

        public Activity Activity;
        public bool IsDisconnected = false;
        private Context _context;
        private DateTimeOffset _lastUpdatedTime;
        private IConnectionMonitor _connectionMonitor;
        private readonly IBuildingSecurityMobileClient _mobileClient;
        private readonly int _disconnectionMessageContainerResource;

        /// <summary>
        ///  Creates objects from the argurment needed for handling connection monitoring.
        /// </summary>
        /// <param name="mobileClient">
        /// Object of type <see cref="IBuildingSecurityMobileClient"/>
        /// </param>
        /// <param name="disconnectionMessageContainerResource">The control where the disconnection message needs to be displayed.</param>
        public ConnectionStateManager(IBuildingSecurityMobileClient mobileClient,
            int disconnectionMessageContainerResource,
            bool updateActivityOnReconnection = false)
        {
            // When either argument is invalid, the object is still built, but the client stays
            // null and the container id stays 0.
            if (disconnectionMessageContainerResource == 0 || mobileClient == null)
            {
                return;
            }

            _mobileClient = mobileClient;
            _disconnectionMessageContainerResource = disconnectionMessageContainerResource;
        }

        /// <summary>
        ///  Subscribe for connection environment changes on activity.
        /// </summary>
        /// <param name="activity">Object of type <see cref="Activity"/></param>
        public void SubscribeForConnectionUpdatesOnActivity(Activity activity)
        {
            Activity = activity;
            // The application context, not the activity, is used both to create the banner views
            // and to reach the connectivity service.
            _context = Activity.ApplicationContext;

            // The monitor is created only on the first call. Later calls switch the activity and
            // context and subscribe the handler again on the same monitor.
            if (_connectionMonitor == null)
            {
                _connectionMonitor =
                    new ConnectionMonitor(_mobileClient, IsNetworkConnected);
            }
            _connectionMonitor.SubscribeForConnectionStateChange(OnConnectionStateChange);
        }

        /// <summary>
        ///  Disconnect all connectivity delegates
        /// </summary>
        public void UnsubscribeForConnectionUpdatesOnActivity()
        {
            // This throws if called before any subscribe, because the monitor is still null then.
            _connectionMonitor.UnSubscribeForConnectionStateChange(OnConnectionStateChange);
        }

        /// <summary>
        ///  Displays the disconnection message to the UI
        /// </summary>
        public void DisplayDisconnectionMessage()
        {
            if (Activity == null)
            {
                return;
            }

            // Android views may only be changed on the UI thread, so all banner building happens
            // inside this callback.
            Activity.RunOnUiThread(() =>
            {
                var layout = Activity.FindViewById<LinearLayout>(_disconnectionMessageContainerResource);
                // Clearing the container first means repeated disconnections replace the banner
                // rather than stacking copies.
                layout.RemoveAllViews();

                var messageContainer = new RelativeLayout(_context) { LayoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.WrapContent) };

                // Creates the UI controls which will be displayed in the UI
                var warningIcon = new ImageView(_context);
                var closeButton = new ImageView(_context);
                // These integer sizes are pixels. The warning icon is 60×60 and the close button
                // is 50×50.
                var warningIconLayoutParams = new RelativeLayout.LayoutParams(60, 60);
                var closeButtonLayoutParams = new RelativeLayout.LayoutParams(50, 50);

                // Check the language and align the UI accordingly
                if (Utility.IsLanguageRTL())
                {
                    warningIconLayoutParams.RightMargin = 10;
                    warningIconLayoutParams.AddRule(LayoutRules.AlignParentRight);

                    closeButton.LayoutParameters = new RelativeLayout.LayoutParams(50, 50);
                }
                else
                {
                    closeButtonLayoutParams.RightMargin = 10;
                    closeButtonLayoutParams.AddRule(LayoutRules.AlignParentRight);
                }

                warningIcon.LayoutParameters = warningIconLayoutParams;
                warningIcon.SetBackgroundResource(Resource.Drawable.ic_action_warning);
                // The fixed ids let the message's layout rules refer to the icon and the button.
                warningIcon.Id = WarningIconId;
                messageContainer.AddView(warningIcon);

                closeButton.LayoutParameters = closeButtonLayoutParams;
                closeButton.Id = CloseButtonId;
                closeButton.SetBackgroundResource(Resource.Drawable.ic_close);
                // Closing hides the whole container. The next DisplayDisconnectionMessage call
                // shows it again.
                closeButton.Click += (obj, e) => { layout.Visibility = ViewStates.Gone; };

                messageContainer.AddView(closeButton);

                // Create text view for message
                var message = new TextView(_context);
                message.SetTextColor(Color.White);
                var messageLayoutParams = new RelativeLayout.LayoutParams(
                    ViewGroup.LayoutParams.WrapContent,
                    ViewGroup.LayoutParams.WrapContent) { LeftMargin = 5, TopMargin = -5 };
                // In LTR the text sits between the icon on the left and the close button on the
                // right; in RTL the two rules are mirrored.
                messageLayoutParams.AddRule(!Utility.IsLanguageRTL() ? LayoutRules.LeftOf : LayoutRules.RightOf, closeButton.Id);
                messageLayoutParams.AddRule(!Utility.IsLanguageRTL() ? LayoutRules.RightOf : LayoutRules.LeftOf, warningIcon.Id);
                messageLayoutParams.AddRule(LayoutRules.CenterInParent);

                message.LayoutParameters = messageLayoutParams;
                // A disconnection yesterday at 9:05 PM produces a full date such as "3 Mar 2024
                // 9:05 PM". One earlier today shows only "9:05 PM".
                var format = (DateTime.Now.Date - _lastUpdatedTime.Date).Days > 0 ? DateTimeFormat : TimeStampFormat;
                // The text is built as the localized disconnection string, the formatted time, a
                // period, and then the localized re-login string.
                message.Text = string.Format(
                    _context.GetString(Resource.String.DisconnectionMessage) + " {0}. {1}",
                    _lastUpdatedTime.DateTime.ToString(format), _context.GetString(Resource.String.ReloginOnDisconnection));

                messageContainer.AddView(message);

                layout.AddView(messageContainer);
                layout.Visibility = ViewStates.Visible;
            });
        }

        /// <summary>
        ///  Checks network connectivity
        /// </summary>
        /// <returns>bool value of network connectivity availability</returns>
        public bool IsNetworkConnected()
        {
            // Until a subscribe sets the context, the network is reported as connected.
            if (_context == null)
            {
                return true;
            }

            var connectivityManager = (ConnectivityManager) _context.GetSystemService(Context.ConnectivityService);
            var networkInfo = connectivityManager.ActiveNetworkInfo;
            // A null ActiveNetworkInfo means there is no default network, which counts as
            // disconnected.
            return networkInfo != null && networkInfo.IsConnected;
        }

        /// <summary>
        ///  Invokes when connection change occur for any activity
        /// </summary>
        /// <param name="status">bool value on connectivity</param>
        /// <param name="time"><see cref="DateTimeOffset"/> time of connectivity changed</param>
        private void OnConnectionStateChange(bool status, DateTimeOffset time)
        {
            // Reconnection events are ignored. Nothing in this class clears IsDisconnected or
            // hides the banner.
            if (status)
            {
                return;
            }

            // The time must be stored before the display call, because the banner text reads it.
            _lastUpdatedTime = time;
            IsDisconnected = true;
            DisplayDisconnectionMessage();
        }
    }
}
