/*
 * Shows one alarm passed in as JSON, with a detail tab for its fields and a history tab for its
 * history entries, which are fetched page by page from the static MobileClient. OnCreate fills the
 * detail view and builds the tabs. It then fetches the display options, whose priority ranges
 * colour the bars, and subscribes UpdateAlarmDetail to alarm updates. Each update for the same
 * alarm id refreshes the menu, the detail text and the first history page. Scrolling to the last
 * history row asks for the next page, using the last entry as a cursor and guarded by
 * _loadMoreAlarmHistory, while acknowledge, respond and complete go through the options menu.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidHelper;
using AlarmManager.Helpers;
using VelmeNia.BuildingSecurity.Mobile;
using VelmeNia.BuildingSecurity.Mobile.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Content.PM;
using Debug = System.Diagnostics.Debug;

namespace AlarmManager
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class AlarmDetailActivity : Activity, ActionBar.ITabListener
    {
        /// <summary>
        /// Holds only the latest history page, not all pages. Its IsEnd and LastElement drive the
        /// next load, and it is null after a failed first-page load, which stops paging.
        /// </summary>
        private AlarmHistoryResponse _alarmHistoryResponse = new AlarmHistoryResponse();
        /// <summary>
        /// Accumulates the entries of every page loaded since the last first-page load; the adapter
        /// is refilled from it after each extra page.
        /// </summary>
        private List<AlarmHistoryEntry> _alarmHistoryList = new List<AlarmHistoryEntry>();
        /// <summary>
        /// The alarm being shown, replaced by each matching update; its Id filters updates and keys
        /// every history request.
        /// </summary>
        private Alarm _alarm;
        private ListView _historyListView;
        private ActionBar.Tab _alarmDetailTab;
        private ActionBar.Tab _alarmHistoryTab;
        private SurfaceView _alarmPriorityIndicator;
        private SurfaceView _alarmPriorityIndicatorBottom;
        /// <summary>
        /// Starts empty so that a failed options request leaves no priority range to match.
        /// </summary>
        private IEnumerable<AlarmDisplayOption> _alarmDisplayOptions = new List<AlarmDisplayOption>();
        private IEnumerable<string> _alarmResponses = new List<string>();
        private AlarmHistoryAdapter _alarmHistoryAdapter;
        /// <summary>
        /// Static and used without a null check, so it must be set before this activity is created.
        /// </summary>
        public static IBuildingSecurityMobileClient MobileClient;
        /// <summary>
        /// True while no extra-page fetch is running; LoadMoreAlarmHistory clears it for the length
        /// of a fetch so repeated scroll events do not start overlapping requests.
        /// </summary>
        private bool _loadMoreAlarmHistory = true;

        /// <summary>
        /// Static; unlike MobileClient it may be null, and OnCreate checks it before pointing it at
        /// this activity.
        /// </summary>
        public static ConnectionStateManager ConnectionStateManager;

        /// <summary>
        /// Kept from OnCreateOptionsMenu so items can be shown or hidden later by
        /// UpdateOptionsMenu.
        /// </summary>
        private IMenu _alarmDetailMenu;

        protected async override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.AlarmDetail);

            ActionBar.SetDisplayHomeAsUpEnabled(true);

            // Both extras are JSON strings from the starting intent; the alarm is needed because
            // most later steps read _alarm.
            _alarm = JsonConvert.DeserializeObject<Alarm>(Intent.GetStringExtra("alarm"));
            _alarmResponses = JsonConvert.DeserializeObject<List<string>>(Intent.GetStringExtra("alarmResponses"));

            InitializeAlarmDetailControls();

            InitializeTabs();

            _alarmPriorityIndicator = FindViewById<SurfaceView>(Resource.Id.AlarmDetailPriorityIndicatorTop);
            _alarmPriorityIndicatorBottom = FindViewById<SurfaceView>(Resource.Id.AlarmDetailPriorityIndicatorBottom);

            // The bars are hidden before the options request, so nothing is coloured while it is
            // pending.
            _alarmPriorityIndicator.Visibility = ViewStates.Invisible;
            _alarmPriorityIndicatorBottom.Visibility = ViewStates.Invisible;

            _alarmDisplayOptions =
                await
                    MobileClient.GetAlarmDisplayOptions()
                        .ContinueWith(t =>
                        {
                            // The continuation may run off the UI thread, so the toast goes
                            // through RunOnUiThread; on failure it returns the current options,
                            // still the empty default, so no range matches below.
                            if (t.IsFaulted || t.IsCanceled)
                            {
                                RunOnUiThread(() => Toast.MakeText(this, GetString(Resource.String.AlarmDetailErrorGettingAlarmDisplayOptions), ToastLength.Short).Show());
                                return _alarmDisplayOptions;
                            }

                            return t.Result;
                        });

            // Colour and category are only set when a range covers the priority; otherwise the
            // bars stay hidden as they do when the options fail.
            if (GetRangeForPriority(_alarm.Priority).Any())
            {
                InitializeAlarmPriorityColorAndCategory();
            }

            // Subscribing only after the options await means updates reach this activity only once
            // the priority bars have been decided.
            SubscribeAllChannels();

            if (ConnectionStateManager != null)
            {
                ConnectionStateManager.Activity = this;

                if (ConnectionStateManager.IsDisconnected)
                {
                    ConnectionStateManager.DisplayDisconnectionMessage();
                }
            }
        }

        private void SubscribeAllChannels()
        {
            // Subscribe Alarm Updates
            try
            {
                // The same handler is later passed to UnSubscribeForAlarmUpdates by
                // UnsubscribeAllChannels, Up and Back.
                MobileClient.SubscribeForAlarmUpdates(UpdateAlarmDetail);
            }
            catch (Exception)
            {
                RunOnUiThread(() => Toast.MakeText(this, GetString(Resource.String.AlarmDetailErrorSubscribeForAlarms), ToastLength.Short).Show());
            }
        }

        /// <summary>
        /// Public, and any exception from the client is swallowed, so callers need no guard.
        /// </summary>
        public void UnsubscribeAllChannels()
        {
            // UnSubscribe Alarm Updates
            try
            {
                MobileClient.UnSubscribeForAlarmUpdates(UpdateAlarmDetail);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rewrites every detail text from _alarm; it runs on create and again after each matching
        /// update.
        /// </summary>
        private void InitializeAlarmDetailControls()
        {
            FindViewById<TextView>(Resource.Id.AlarmDetailAlarmDescriptionText).Text = _alarm.Description;
            FindViewById<TextView>(Resource.Id.AlarmDetailAlarmStateText).Text = _alarm.AlarmStateDescription;
            FindViewById<TextView>(Resource.Id.AlarmDetailSourceStateText).Text = _alarm.SourceStateDescription;
            FindViewById<TextView>(Resource.Id.AlarmDetailDateText).Text = _alarm.MessageDateTime.ToString(AlarmManagerHelper.DateFormat);
            FindViewById<TextView>(Resource.Id.AlarmDetailCategoryText).Text = _alarm.Category;
            
        }

        /// <summary>
        /// Uses the first matching range when ranges overlap. Example: priority 7 inside a range
        /// 5–9 with category X gives the text "7 - X" and both bars in that range's colour; an
        /// empty category gives just "7". The colour string must be one Color.ParseColor accepts,
        /// such as "#RRGGBB".
        /// </summary>
        private void InitializeAlarmPriorityColorAndCategory()
        {
            var alarmCategory = GetRangeForPriority(_alarm.Priority)[0].CategoryName;
            var alarmColor = Color.ParseColor(GetRangeForPriority(_alarm.Priority)[0].Color);

            FindViewById<TextView>(Resource.Id.AlarmDetailPriorityNumberText).Text = string.IsNullOrEmpty(alarmCategory) ? string.Format("{0}", _alarm.Priority) : string.Format("{0} - {1}", _alarm.Priority, alarmCategory);
            _alarmPriorityIndicator.SetBackgroundColor(alarmColor);
            _alarmPriorityIndicatorBottom.SetBackgroundColor(alarmColor);
            _alarmPriorityIndicator.Visibility = ViewStates.Visible;
            _alarmPriorityIndicatorBottom.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Loads the first history page and swaps in a new adapter. It runs each time the history
        /// tab is selected and after each alarm update, so paging restarts from the top.
        /// </summary>
        private async Task InitializeAlarmHistoryControls()
		{
			// Cleared first because a failed request returns this field's current value from the
			// continuation, which is then null. Null skips the adapter swap and blocks paging in
			// the scroll handler.
			_alarmHistoryResponse = null;

			_historyListView = FindViewById<ListView>(Resource.Id.AlarmDetailHistoryListView);
			_historyListView.ScrollStateChanged += _historyList_ScrollStateChanged;

			ProgressIndicator.Show(this);

			_alarmHistoryResponse = await MobileClient.GetAlarmHistoryEntry(_alarm.Id)
										.ContinueWith(t =>
										{
											// The indicator is hidden for success and failure
											// alike, before the result is checked.
											RunOnUiThread(() => ProgressIndicator.Hide(this));

											if (t.IsFaulted || t.IsCanceled)
											{
												RunOnUiThread(() => Toast.MakeText(this, GetString(Resource.String.GetAlarmHistoryEntryOperationFailTryAgainOrContactAdmin), ToastLength.Short)
													.Show());
												return _alarmHistoryResponse;
											}

											return t.Result;
										});

            if (_alarmHistoryResponse != null)
            {
                _alarmHistoryList = _alarmHistoryResponse.Data;

                _alarmHistoryAdapter = new AlarmHistoryAdapter(this, _alarmHistoryList);

                // The old adapter is disposed only after the new one is attached, so the list
                // never points at a disposed adapter.
                var currentAdapter = _historyListView.Adapter;

                _historyListView.Adapter = _alarmHistoryAdapter;

                if (currentAdapter != null)
                {
                    currentAdapter.Dispose();
                }
            }
        }

        private void _historyList_ScrollStateChanged(object sender, AbsListView.ScrollStateChangedEventArgs e)
        {
            //check to add more history here
            var lastPosition = _historyListView.LastVisiblePosition;
            // With no adapter the count is 0, so the check compares against -1. Example: with 20
            // rows, last visible position 19 equals 20 - 1 and triggers a load.
            var totalCountInAdapter = _alarmHistoryAdapter == null ? 0 : _alarmHistoryAdapter.Count;

            // More history is fetched only when the last row is visible, the last load did not fail,
            // the server has not marked the end, and no other fetch is running.
            if (lastPosition == totalCountInAdapter - 1 && _alarmHistoryResponse != null && !_alarmHistoryResponse.IsEnd && _loadMoreAlarmHistory)
            {
                LoadMoreAlarmHistory();
            }
        }

        private async void LoadMoreAlarmHistory()
        {
            _loadMoreAlarmHistory = false;

            try
            {
                // The last entry's timestamp and id act as the cursor. The result replaces the
                // stored response, so the next page continues after this one and its IsEnd ends
                // paging.
                _alarmHistoryResponse = await MobileClient.GetAlarmHistoryEntry(_alarm.Id, _alarmHistoryResponse.LastElement.AlarmTimestamp, _alarmHistoryResponse.LastElement.Id);
            }
            catch (Exception)
            {
                // The cursor and the list stay as they were, so the next scroll tries again.
                Toast.MakeText(this, GetString(Resource.String.GetAlarmHistoryEntryOperationFailTryAgainOrContactAdmin), ToastLength.Short).Show();
                _loadMoreAlarmHistory = true;
                return;
            }

            // New entries are appended to the accumulated list, and the adapter is cleared and
            // refilled from it, so the view shows all pages in order.
            _alarmHistoryList.AddRange(_alarmHistoryResponse.Data);

            RunOnUiThread(() =>
            {
                _alarmHistoryAdapter.Clear();
                _alarmHistoryAdapter.AddAll(_alarmHistoryList);
                _alarmHistoryAdapter.NotifyDataSetChanged();
            });

            // Reset only after the refresh is queued, so the next scroll to the bottom can fetch
            // again.
            _loadMoreAlarmHistory = true;
        }

        private void InitializeTabs()
        {
            // The detail tab is added as the selected one; history is loaded only when its own tab
            // is chosen.
            ActionBar.NavigationMode = ActionBarNavigationMode.Tabs;

            _alarmDetailTab = ActionBar.NewTab();
            _alarmDetailTab.SetText(Resources.GetString(Resource.String.AlarmDetailTabLabel));
            _alarmDetailTab.SetTabListener(this);

            _alarmHistoryTab = ActionBar.NewTab();
            _alarmHistoryTab.SetText(Resources.GetString(Resource.String.AlarmHistoryTabLabel));
            _alarmHistoryTab.SetTabListener(this);

            ActionBar.AddTab(_alarmDetailTab, true);
            ActionBar.AddTab(_alarmHistoryTab);
        }

        //This method will update whenever Alarm State is updating to UI
        private void UpdateAlarmDetail(Alarm alarm)
        {
            // Updates for other alarms are dropped. Since the replacement keeps the same id, later
            // updates still match.
            if (_alarm.Id != alarm.Id)
            {
                return;
            }

            _alarm = alarm;

            // Menu, detail texts and history are refreshed on the UI thread. History is reloaded
            // from its first page, dropping any extra pages already loaded.
            RunOnUiThread(async () =>
            {
                UpdateOptionsMenu();

                InitializeAlarmDetailControls();

                await InitializeAlarmHistoryControls();
            });
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            _alarmDetailMenu = menu;
            MenuInflater.Inflate(Resource.Menu.AlarmDetailMenu, menu);

            UpdateOptionsMenu();

            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Acknowledge shows only while the alarm is pending, respond while respondable, complete
        /// while completable. This needs _alarmDetailMenu already set by OnCreateOptionsMenu.
        /// </summary>
        private void UpdateOptionsMenu()
        {
            UpdateMenuItemVisibility(Resource.Id.AckAlarmDetailMenuItem, _alarm.IsPending);
            UpdateMenuItemVisibility(Resource.Id.RespondAlarmDetailMenuItem, _alarm.IsRespondable);
            UpdateMenuItemVisibility(Resource.Id.CompleteAlarmDetailMenuItem, _alarm.IsCompletable);
        }

        private void UpdateMenuItemVisibility(int item, bool visibility)
        {
            _alarmDetailMenu.FindItem(item).SetVisible(visibility);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                // Sends just this alarm; on success only the menu item is hidden, and _alarm
                // itself is not changed here.
                case Resource.Id.AckAlarmDetailMenuItem:
                    ProgressIndicator.Show(this);
                    MobileClient.AcknowledgeAlarms(new List<Alarm>
                    {
                        _alarm
                    })
                    .ContinueWith(t =>
                    {
                        RunOnUiThread(() => ProgressIndicator.Hide(this));

                        if (t.IsFaulted || t.IsCanceled)
                        {
                            RunOnUiThread(() => Toast.MakeText(this, GetString(Resource.String.AlarmDetailErrorOnUpdateAlarms), ToastLength.Short).Show());
                        }
                        else
                        {
                            RunOnUiThread(() => { item.SetVisible(false); });
                        }
                    });
                    return true;
                case Resource.Id.RespondAlarmDetailMenuItem:
                    // The dialog offers the responses received in the intent and calls back with
                    // the chosen one, which is sent for this alarm alone.
                    var dialog = new SelectResponseDialog(this, _alarmResponses.ToList(), async (string resp) =>
                    {
                        RunOnUiThread(() => ProgressIndicator.Show(this));
                        await MobileClient.RespondToAlarms(new List<Alarm> { _alarm }, resp).ContinueWith(t =>
                        {
                            RunOnUiThread(() => ProgressIndicator.Hide(this));

                            if (t.IsFaulted || t.IsCanceled)
                            {
                                RunOnUiThread(() => Toast.MakeText(this, GetString(Resource.String.AlarmDetailErrorOnRespondingAlarms), ToastLength.Short).Show());
                            }
                        });
                        // No need to update the alarm, just wait for the next update to refresh

                    });
                    if (!dialog.IsShowing) { dialog.Show(); }
                    return true;
                case Resource.Id.CompleteAlarmDetailMenuItem:
                    ProgressIndicator.Show(this);
                    MobileClient.CompleteAlarms(new List<Alarm>
                    {
                        _alarm
                    })
                    .ContinueWith(t =>
                    {
                        RunOnUiThread(() => ProgressIndicator.Hide(this));

                        if (t.IsCanceled || t.IsFaulted)
                        {
                            RunOnUiThread(() => Toast.MakeText(this, GetString(Resource.String.AlarmDetailErrorOnCompleteAlarms), ToastLength.Short).Show());
                        }
                        // No need to update the alarm, just wait for the next update to refresh
                    });
                    return true;
                // Up removes the update handler and closes the activity without calling the base
                // handler.
                case Android.Resource.Id.Home:
                    MobileClient.UnSubscribeForAlarmUpdates(UpdateAlarmDetail);
                    Finish();
                    return true;
                default:
                    return base.OnOptionsItemSelected(item);
            }
        }

        public override void OnBackPressed()
        {
            // Back closes the screen as Up does, so it stops getting updates too.
            MobileClient.UnSubscribeForAlarmUpdates(UpdateAlarmDetail);
            base.OnBackPressed();
        }

        public void OnTabReselected(ActionBar.Tab tab, FragmentTransaction ft) { }

        /// <summary>
        /// Tabs are told apart by their text, so the two labels must differ. Selecting history
        /// shows the list and reloads its first page every time.
        /// </summary>
        public async void OnTabSelected(ActionBar.Tab tab, FragmentTransaction ft)
        {
            if (tab.Text == _alarmDetailTab.Text)
            {
                FindViewById<LinearLayout>(Resource.Id.alarmDetailView).Visibility = ViewStates.Visible;
                FindViewById<ListView>(Resource.Id.AlarmDetailHistoryListView).Visibility = ViewStates.Gone;
            }

            if (tab.Text == _alarmHistoryTab.Text)
            {
                FindViewById<LinearLayout>(Resource.Id.alarmDetailView).Visibility = ViewStates.Gone;
                FindViewById<ListView>(Resource.Id.AlarmDetailHistoryListView).Visibility = ViewStates.Visible;

                await InitializeAlarmHistoryControls();
            }
        }

        public void OnTabUnselected(ActionBar.Tab tab, FragmentTransaction ft) { }

        /// <summary>
        /// Bounds are inclusive at both ends. With a range 1–5, priority 5 matches (1 &lt;= 5, and
        /// 5 is not below 5) but priority 6 does not. All matching ranges are returned in the
        /// options' order.
        /// </summary>
        private AlarmDisplayOption[] GetRangeForPriority(int priority)
        {
            return _alarmDisplayOptions.Where(range => range.LowerLimit <= priority && !(range.UpperLimit < priority)).ToArray();
        }
    }
}
