/*
 * Shows the current alarms in a list with three tabs (all, pending, critical). The alarms are kept
 * in a dictionary keyed by alarm id, which is filled at start-up, replaced by pull-to-refresh and
 * changed by pushed alarm updates. OnCreate loads alarms and display options, builds the controls
 * and tabs, connects the connection-state manager, then loads predefined responses and subscribes
 * for updates. Any change to the data, the tab or the search text goes through DisplayDataForTab,
 * which builds a fresh AlarmsAdapter and resets tab counts and button states. Acknowledge, respond
 * and complete calls only send requests; the list changes when the server's update arrives through
 * AlarmsUpdated. Sign-out and an unauthorised report both unsubscribe and return to sign-in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;
using AndroidHelper;
using AlarmManager.Helpers;
using Java.Interop;
using VelmeNia.BuildingSecurity.Mobile;
using VelmeNia.BuildingSecurity.Mobile.Models;
using Newtonsoft.Json;

namespace AlarmManager
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class AlarmListActivity : Activity, ActionBar.ITabListener
    {
        /// <summary>
        /// Shared client for all server calls. It must be assigned before this activity is created,
        /// because OnCreate uses it without a null check. It is also handed to AlarmDetailActivity
        /// on item click.
        /// </summary>
        public static IBuildingSecurityMobileClient MobileClient;

        /// <summary>
        /// Every alarm currently shown, keyed by Id. Completed alarms are removed on update, and a
        /// non-empty refresh replaces the whole dictionary. The list built for each adapter is a
        /// snapshot of its values.
        /// </summary>
        Dictionary<Guid, Alarm> _alarmData = new Dictionary<Guid, Alarm>();
        IEnumerable<AlarmDisplayOption> _alarmDisplayOptions = new List<AlarmDisplayOption>();
        IEnumerable<string> _alarmResponses = new List<string>();
        /// <summary>
        /// Ids the user has ticked. It is passed into each new adapter so a selection survives
        /// rebuilds within one tab. The adapter's own set replaces it through OnAlarmsSelected, and
        /// a tab change clears it.
        /// </summary>
        HashSet<Guid> _selectedAlarms = new HashSet<Guid>();
        ConnectionStateManager _connectionStateManager;
        Android.App.ActionBar.Tab _allTab;
        Android.App.ActionBar.Tab _pendingTab;
        Android.App.ActionBar.Tab _criticalTab;
        ListView _listView;
        Button _ackBtn;
        Button _respondBtn;
        Button _completeBtn;
        SwipeRefreshLayout _swipeRefreshLayout;
        /// <summary>
        /// Result of the latest pull-to-refresh. It is an empty dictionary when that fetch failed
        /// or was cancelled.
        /// </summary>
        Dictionary<Guid, Alarm> _fetchedAlarms;
        /// <summary>
        /// Current search query. It is passed to every new adapter, so a rebuild keeps the filter;
        /// it stays null until the user types.
        /// </summary>
        string _searchText;

        protected override async void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.Alarms);

			_swipeRefreshLayout = FindViewById<SwipeRefreshLayout>(Resource.Id.swipeLayout);
			// A failed or cancelled fetch keeps the initial empty dictionary instead of throwing.
			// Ids must be unique, because ToDictionary throws on a repeated key.
			_alarmData = await MobileClient.GetAlarms().ContinueWith(t => t.IsFaulted || t.IsCanceled
			                                                              ? _alarmData :
			                                                              t.Result.Data.ToDictionary(x => x.Id));

			_alarmDisplayOptions = await MobileClient.GetAlarmDisplayOptions().ContinueWith(t => t.IsFaulted || t.IsCanceled
                                                                  ? _alarmDisplayOptions : t.Result);
            // Options are stored statically on AlarmsAdapter before any adapter is built, so the
            // first list already renders with them.
            AlarmsAdapter.AlarmDisplayOptions = _alarmDisplayOptions;

            // Controls must exist before the tabs: adding the initially selected tab leads into
            // DisplayDataForTab, which uses the list view and footer buttons.
            InitializeControls();
            InitializeTabs();

            // If the manager cannot be built, the error is swallowed and the field stays null.
            // OnStart then skips its connection handling.
            try
            {
                _connectionStateManager = new ConnectionStateManager(MobileClient, Resource.Id.disconnectionBar, false);
                _connectionStateManager.SubscribeForConnectionUpdatesOnActivity(this);
            }
            catch (Exception)
            {

            }

            _swipeRefreshLayout.Refresh += HandleRefresh;
            _swipeRefreshLayout.SetColorScheme(Resource.Color.red, Resource.Color.white, Resource.Color.red, Resource.Color.white);

            // Responses are loaded last, so a respond dialog opened before this finishes gets the
            // initial empty list.
            _alarmResponses = await MobileClient.GetPredefinedResponses().ContinueWith(t => t.IsFaulted || t.IsCanceled
                                                                          ? _alarmResponses : t.Result.ToList());

            // Subscribing comes after the list and tabs exist, since every update handler rebuilds
            // the list and tab texts.
            SubscribeAllChannels();
        }

        /// <summary>
        /// A failure to subscribe for alarm updates shows a toast on the UI thread. A failure to
        /// subscribe for unauthorisation updates is ignored silently.
        /// </summary>
        void SubscribeAllChannels()
        {
            try
            {
                MobileClient.SubscribeForAlarmUpdates(AlarmsUpdated);
            }
            catch (Exception)
            {
                RunOnUiThread(() =>
                    Android.Widget.Toast.MakeText(this, GetString(Resource.String.server_connection_problems_with_update),
                                                  ToastLength.Short).Show());
            }

            try
            {
                MobileClient.SubscribeForUnauthorizationUpdates(OnUnauthorizationUpdate);
            }
            catch (Exception)
            {

            }
        }

        public void UnsubscribeAllChannels()
        {
            // Both unsubscribes share one try block. If the first one throws, the alarm-update
            // subscription is not removed.
            try
            {
                MobileClient.UnSubscribeForUnauthorizationUpdates(OnUnauthorizationUpdate);
                MobileClient.UnSubscribeForAlarmUpdates(AlarmsUpdated);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Pull-to-refresh handler. A failed fetch becomes an empty dictionary, and any empty
        /// result leaves the current alarms in place. For example, if the server returns zero
        /// alarms, the old list stays visible. The spinner is stopped in every case.
        /// </summary>
        async void HandleRefresh(object sender, EventArgs e)
        {
	        _fetchedAlarms = await MobileClient.GetAlarms().ContinueWith(t => t.IsFaulted || t.IsCanceled
		                                                                   ? new Dictionary<Guid, Alarm>() :
		                                                                   t.Result.Data.ToDictionary(x => x.Id));
	        if (_fetchedAlarms.Any())
	        {
		        _alarmData = _fetchedAlarms;
		        DisplayDataForTab(ActionBar.SelectedTab);
	        }

	        _swipeRefreshLayout.Refreshing = false;
        }

        protected override void OnStart()
        {
            base.OnStart();

            // The manager is null when its construction failed in OnCreate.
            if (this._connectionStateManager == null) return;

            // Re-binds the manager to this instance and shows the disconnection bar again if the
            // connection is still down.
            _connectionStateManager.Activity = this;
            if (_connectionStateManager.IsDisconnected) _connectionStateManager.DisplayDisconnectionMessage();
        }

        void InitializeTabs()
        {
            ActionBar.NavigationMode = ActionBarNavigationMode.Tabs;

            _allTab = ActionBar.NewTab();
            _allTab.SetTabListener(this);
            _pendingTab = ActionBar.NewTab();
            _pendingTab.SetTabListener(this);
            _criticalTab = ActionBar.NewTab();
            _criticalTab.SetTabListener(this);

            // Texts are set before the tabs are added, because the IsXTabSelected checks identify
            // tabs by their text.
            UpdateTabText();

            PopulateTabsBasedOnLanguageDirection();
        }

        /// <summary>
        /// Right-to-left layouts add the tabs in reverse order (critical, pending, all). The All
        /// tab is the one selected in both orders.
        /// </summary>
        void PopulateTabsBasedOnLanguageDirection()
        {
            if (Utility.IsLanguageRTL())
            {
                ActionBar.AddTab(_criticalTab);
                ActionBar.AddTab(_pendingTab);
                ActionBar.AddTab(_allTab, true);
                return;
            }

            ActionBar.AddTab(_allTab, true);
            ActionBar.AddTab(_pendingTab);
            ActionBar.AddTab(_criticalTab);
        }

        /// <summary>
        /// Looks up the list and the three footer buttons, makes the buttons visible and wires
        /// their click handlers and the item-click handler.
        /// </summary>
        void InitializeControls()
        {
            _listView = FindViewById<ListView>(Resource.Id.alarm_list);

            _ackBtn = FindViewById<Button>(Resource.Id.footer_ack_btn);
            _respondBtn = FindViewById<Button>(Resource.Id.footer_respond_btn);
            _completeBtn = FindViewById<Button>(Resource.Id.footer_complete_btn);

            _ackBtn.Visibility = ViewStates.Visible;
            _respondBtn.Visibility = ViewStates.Visible;
            _completeBtn.Visibility = ViewStates.Visible;

            _ackBtn.Click += ackBtn_Click;
            _respondBtn.Click += respondBtn_Click;
            _completeBtn.Click += completeBtn_Click;

            _listView.ItemClick += OnListViewItemClick;
        }

        /// <summary>
        /// Callback for pushed alarm changes. The work is marshalled onto the UI thread, then the
        /// data is updated, the current tab is rebuilt, tab counts are refreshed and the device
        /// vibrates for 500 ms when a vibrator service is available.
        /// </summary>
        public void AlarmsUpdated(Alarm alarm)
        {
            RunOnUiThread(() =>
            {
                UpdatedAlarmData(alarm);
                DisplayDataForTab(ActionBar.SelectedTab);
                UpdateTabText();

                var vibrator = (Vibrator)GetSystemService(Android.Content.Context.VibratorService);
                if (vibrator != null)
                {
                    vibrator.Vibrate(500);
                }
            });
        }

        /// <summary>
        /// A completed alarm is removed from the dictionary. Any other alarm is added, or replaces
        /// the entry with the same Id.
        /// </summary>
        private void UpdatedAlarmData(Alarm alarm)
        {
            lock (_alarmData)
            {
                if (alarm.IsCompleted)
                {
                    _alarmData.Remove(alarm.Id);
                    return;
                }

                _alarmData[alarm.Id] = alarm;
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.main_menu, menu);
            // Attaches the search view's text-change handler so typing filters the list.
            var item = menu.FindItem(Resource.Id.action_search);
            var searchView = MenuItemCompat.GetActionView(item).JavaCast<SearchView>();
            searchView.QueryTextChange += searchView_QueryTextChange;
            return base.OnPrepareOptionsMenu(menu);
        }

        void searchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // Does nothing before the first adapter exists; the query is not stored in that case.
            if (_listView == null || _listView.Adapter == null) return;

            _searchText = e.NewText;

            // An empty query rebuilds the whole tab, because the adapter's filter is given no text
            // to widen back to. Any other query filters the existing adapter in place.
            if (string.IsNullOrEmpty(_searchText))
            {
                DisplayDataForTab(ActionBar.SelectedTab);
                return;
            }

            var listAdapter = (AlarmsAdapter)_listView.Adapter;
            listAdapter.Filter.InvokeFilter(_searchText);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Logout menu item starts sign-out and marks the selection handled.
            if (item.ItemId == Resource.Id.AlarmMenuLogout)
            {
                SignOut();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        public void OnTabReselected(Android.App.ActionBar.Tab tab, Android.App.FragmentTransaction ft) { }

        public void OnTabUnselected(Android.App.ActionBar.Tab tab, Android.App.FragmentTransaction ft) { }

        /// <summary>
        /// Clearing the selection first means ticks from one tab do not carry over to another.
        /// </summary>
        public void OnTabSelected(Android.App.ActionBar.Tab tab, Android.App.FragmentTransaction ft)
        {
            _selectedAlarms.Clear();
            DisplayDataForTab(tab);
        }

        /// <summary>
        /// Back sends the user to the home screen instead of closing this activity.
        /// </summary>
        public override void OnBackPressed()
        {
            var intent = new Intent();
            intent.SetAction(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryHome);
            StartActivity(intent);
        }

        /// <summary>
        /// Builds a new adapter from a snapshot of the alarms, the current selection, the search
        /// text and the tab flags. The old adapter is disposed only after the new one is attached,
        /// and the tab texts and button states are refreshed from the new adapter.
        /// </summary>
        void DisplayDataForTab(Android.App.ActionBar.Tab tab)
        {
            var tempAdapter = _listView.Adapter;

            var adapter = new AlarmsAdapter(this,
                                            _alarmData.Values.ToList(),
                                            _selectedAlarms,
                                            OnAlarmsSelected,
                                            _searchText,
                                            IsAllTabSelected(tab),
                                            IsPendingTabSelected(tab),
                                            IsCriticalTabSelected(tab));

            _listView.Adapter = adapter;

            UpdateTabText();
            UpdateAlarmActions(adapter.SelectedAlarms, adapter.FilteredAlarms);

            if (tempAdapter != null) tempAdapter.Dispose();
        }

        bool IsAllTabSelected(Android.App.ActionBar.Tab tab)
        {
            // Tabs are matched by their current text, not by reference, so these checks depend on
            // UpdateTabText having run.
            return tab.Text == _allTab.Text;
        }

        bool IsPendingTabSelected(Android.App.ActionBar.Tab tab)
        {
            return tab.Text == _pendingTab.Text;
        }

        bool IsCriticalTabSelected(Android.App.ActionBar.Tab tab)
        {
            return tab.Text == _criticalTab.Text;
        }

        /// <summary>
        /// Each tab label is a format string filled with a count held statically on AlarmsAdapter.
        /// </summary>
        public void UpdateTabText()
        {
            _allTab.SetText(string.Format(GetString(Resource.String.all_alarms), AlarmsAdapter.AllAlarmCount));
            _pendingTab.SetText(string.Format(GetString(Resource.String.pending_alarms), AlarmsAdapter.PendingAlarmCount));
            _criticalTab.SetText(string.Format(GetString(Resource.String.critical_alarms), AlarmsAdapter.CriticalAlarmCount));
        }

        /// <summary>
        /// Selection callback from the adapter. It updates the buttons and keeps the set so the
        /// next rebuild restores it.
        /// </summary>
        void OnAlarmsSelected(HashSet<Guid> selectedAlarmIds, HashSet<Guid> filteredAlarmIds)
        {
            UpdateAlarmActions(selectedAlarmIds, filteredAlarmIds);
            _selectedAlarms = selectedAlarmIds;
        }

        /// <summary>
        /// With a selection, buttons act on the selected alarms; without one, they act on all
        /// alarms the adapter currently lists. A button is enabled and shown black when at least
        /// one target alarm allows its action; otherwise it is disabled and grey. For example, if
        /// two alarms are selected, one pending and neither respondable, only Ack is enabled. With
        /// no selection and a null filtered set, all three buttons are disabled.
        /// </summary>
        void UpdateAlarmActions(HashSet<Guid> selectedAlarmIds, HashSet<Guid> filteredAlarmIds)
        {
            var enablePendingActions = false;
            var enableRespondAbleActions = false;
            var enableCompletableActions = false;

            if (selectedAlarmIds != null && selectedAlarmIds.Count > 0)
            {
                _ackBtn.Text = GetText(Resource.String.ack_selected_alarm_button);
                _respondBtn.Text = GetText(Resource.String.respond_selected_alarm_button);
                _completeBtn.Text = GetText(Resource.String.complete_selected_alarm_button);
                enablePendingActions =
                    _alarmData.Any(x => selectedAlarmIds.Contains(x.Key) && x.Value.IsPending);
                enableRespondAbleActions =
                    _alarmData.Any(x => selectedAlarmIds.Contains(x.Key) && x.Value.IsRespondable);
                enableCompletableActions =
                    _alarmData.Any(x => selectedAlarmIds.Contains(x.Key) && x.Value.IsCompletable);
            }
            else
            {
                _ackBtn.Text = GetText(Resource.String.ack_all_alarm_button);
                _respondBtn.Text = GetText(Resource.String.respond_all_alarm_button);
                _completeBtn.Text = GetText(Resource.String.complete_all_alarm_button);

                if (filteredAlarmIds != null)
                {
                    enablePendingActions =
                        _alarmData.Any(x => filteredAlarmIds.Contains(x.Key) && x.Value.IsPending);
                    enableRespondAbleActions =
                        _alarmData.Any(x => filteredAlarmIds.Contains(x.Key) && x.Value.IsRespondable);
                    enableCompletableActions =
                        _alarmData.Any(x => filteredAlarmIds.Contains(x.Key) && x.Value.IsCompletable);
                }
            }

            _ackBtn.Enabled = enablePendingActions;
            _respondBtn.Enabled = enableRespondAbleActions;
            _completeBtn.Enabled = enableCompletableActions;

            _ackBtn.SetTextColor(Resources.GetColor(enablePendingActions ? Resource.Color.black : Resource.Color.grey));
            _respondBtn.SetTextColor(Resources.GetColor(enableRespondAbleActions ? Resource.Color.black : Resource.Color.grey));
            _completeBtn.SetTextColor(Resources.GetColor(enableCompletableActions ? Resource.Color.black : Resource.Color.grey));
        }

        /// <summary>
        /// Completes the selected completable alarms, or, with nothing selected, every completable
        /// alarm currently listed. The query is lazy and is evaluated at Any and again at ToList.
        /// </summary>
        async void completeBtn_Click(object sender, EventArgs e)
        {
            if (_listView.Adapter == null) return;

            var selectedAlarms = ((AlarmsAdapter)_listView.Adapter).SelectedAlarms;
            var filteredAlarms = ((AlarmsAdapter)_listView.Adapter).FilteredAlarms;
            var alarmsToComplete = selectedAlarms.Any() ?
                                     _alarmData.Values.Where(x => selectedAlarms.Contains(x.Id) && x.IsCompletable) :
                                     _alarmData.Values.Where(x => filteredAlarms.Contains(x.Id) && x.IsCompletable);

            if (alarmsToComplete.Any())
            {
                ProgressIndicator.Show(this);
                await MobileClient.CompleteAlarms(alarmsToComplete.ToList()).ContinueWith(t =>
                {
                    // The progress indicator is hidden whether the call succeeds or fails. Failure
                    // also shows a toast; the local data is not touched here.
                    RunOnUiThread(() => ProgressIndicator.Hide(this));
                    if (t.IsFaulted || t.IsCanceled)
                    {
                        RunOnUiThread(() =>
                            Android.Widget.Toast.MakeText(this,
                                                          GetString(Resource.String.server_connection_problems_with_action),
                                                          ToastLength.Short).Show());
                        return;
                    }
                    
                    //No need to do anything. It will be updated with update message.
                });
            }
        }

        /// <summary>
        /// Selection and filter sets are read at click time. The alarm query itself is evaluated
        /// only when a response is chosen, against the alarm data at that moment.
        /// </summary>
        void respondBtn_Click(object sender, EventArgs e)
        {
            if (_listView.Adapter == null) return;

            var selectedAlarms = ((AlarmsAdapter)_listView.Adapter).SelectedAlarms;
            var filteredAlarms = ((AlarmsAdapter)_listView.Adapter).FilteredAlarms;
            var dialog = new SelectResponseDialog(this, _alarmResponses.ToList(), async resp =>
            {
                var alarmsToReply = selectedAlarms.Any() ?
                                     _alarmData.Values.Where(x => selectedAlarms.Contains(x.Id) && x.IsRespondable) :
                                     _alarmData.Values.Where(x => filteredAlarms.Contains(x.Id) && x.IsRespondable);

                if (alarmsToReply.Any())
                {
                    // The dialog callback is not on a known thread, so the progress indicator is
                    // shown through RunOnUiThread.
                    RunOnUiThread(() => ProgressIndicator.Show(this));
                    await MobileClient.RespondToAlarms(alarmsToReply.ToList(), resp)
                                      .ContinueWith(t =>
                                      {
                                          RunOnUiThread(() => ProgressIndicator.Hide(this));
                                          if (t.IsFaulted || t.IsCanceled)
                                          {
                                              RunOnUiThread(() =>
                                                  Android.Widget.Toast.MakeText(this,
                                                                                GetString(Resource.String.server_connection_problems_with_action_resp),
                                                                                ToastLength.Short).Show());
                                              return;
                                          }
                                          
                                          //No need to do anything. It will be updated with update message.
                                      });
                }
            });

            // Shows the dialog only if it is not already showing.
            if (!dialog.IsShowing) dialog.Show();
        }

        /// <summary>
        /// Acknowledges the selected pending alarms, or, with nothing selected, every pending alarm
        /// currently listed. Errors and the progress indicator are handled the same way as for
        /// completion.
        /// </summary>
        async void ackBtn_Click(object sender, EventArgs e)
        {
            if (_listView.Adapter == null) return;

            var selectedAlarms = ((AlarmsAdapter)_listView.Adapter).SelectedAlarms;
            var filteredAlarms = ((AlarmsAdapter)_listView.Adapter).FilteredAlarms;
            var alarmsToAck = selectedAlarms.Any() ?
                                     _alarmData.Values.Where(x => selectedAlarms.Contains(x.Id) && x.IsPending) :
                                     _alarmData.Values.Where(x => filteredAlarms.Contains(x.Id) && x.IsPending);

            if (alarmsToAck.Any())
            {
                ProgressIndicator.Show(this);
                await MobileClient.AcknowledgeAlarms(alarmsToAck.ToList()).ContinueWith(t =>
                {
                    RunOnUiThread(() => ProgressIndicator.Hide(this));
                    if (t.IsFaulted || t.IsCanceled)
                    {
                        RunOnUiThread(() =>
                            Android.Widget.Toast.MakeText(this,
                                                          GetString(Resource.String.server_connection_problems_with_action_ack),
                                                          ToastLength.Short).Show());
                        return;
                    }

                    //No need to do anything. It will be updated with update message.
                });
            }
        }

        void OnListViewItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            // The clicked position is resolved through the adapter, so it refers to the filtered
            // list. The item is converted back to an Alarm and serialised to JSON for the intent.
            var jsonObj = JsonConvert.SerializeObject (_listView.Adapter.GetItem (itemClickEventArgs.Position).ToNetObject<Alarm> ());

            // The client and the connection manager cannot travel in an intent, so they are handed
            // over through static fields instead.
            AlarmDetailActivity.MobileClient = MobileClient;
            AlarmDetailActivity.ConnectionStateManager = _connectionStateManager;

            var intent = new Intent (this, typeof(AlarmDetailActivity));
            intent.PutExtra ("alarm", jsonObj);
            intent.PutExtra ("alarmResponses", JsonConvert.SerializeObject (_alarmResponses));
            StartActivity (intent);
        }

        async void SignOut()
        {
            ProgressIndicator.Show(this);
            // SignoutCompleted runs whatever the outcome, so the user is always taken to sign-in.
            await MobileClient.Signout().ContinueWith(this.SignoutCompleted);
        }

        void SignoutCompleted(System.Threading.Tasks.Task<bool> t)
        {
            // The task result is not inspected. Hiding the indicator goes through RunOnUiThread
            // because the continuation may run on a background thread.
            RunOnUiThread(() => ProgressIndicator.Hide(this));

            // The manager may be null if its construction failed in OnCreate, and the catch
            // absorbs that.
            try
            {
                _connectionStateManager.UnsubscribeForConnectionUpdatesOnActivity();
            }
            catch (Exception)
            {

            }

            UnsubscribeAllChannels();
            RedirectToLogin();
        }

        public void RedirectToLogin()
        {
            var intent = new Intent(this, typeof(SigninActivity));
            // ClearTop plus Finish take this activity off the back stack, so Back from sign-in
            // does not return to the alarm list.
            intent.SetFlags(ActivityFlags.ClearTop);
            StartActivity(intent);
            Finish();
        }

        /// <summary>
        /// When the server reports the session unauthorised, the screen drops its updates, as
        /// sign-out does, and the user is sent to sign-in.
        /// </summary>
        void OnUnauthorizationUpdate()
        {
            // Same sequence as SignoutCompleted minus the progress indicator. A null manager from
            // a failed construction is absorbed by the catch.
            try
            {
                _connectionStateManager.UnsubscribeForConnectionUpdatesOnActivity();
            }
            catch (Exception)
            {

            }

            UnsubscribeAllChannels();
            RedirectToLogin();
        }
    }
}
