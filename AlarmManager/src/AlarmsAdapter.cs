/*
 * Shows alarms in an Android list, filtered by the selected tab (all, pending or critical) and by
 * a search text on the description. The constructor and the nested filter each rebuild the shown
 * list from the full alarm list, then refresh the static per-tab counts read by the activity. The
 * tab flags and counts are static, so every adapter instance shares them. Tapping an item's icon
 * toggles its Id in SelectedAlarms and, once the icon's spin ends, redraws the list and reports
 * the selection and shown Ids through the callback.
 */
namespace AlarmManager
{
	using Android.Animation;
	using Android.Content;
	using Android.Graphics;
	using Android.OS;
	using Android.Views;
	using Android.Views.Animations;
	using Android.Widget;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Helpers;
	using Java.Lang;
	using VelmeNia.BuildingSecurity.Mobile.Models;
	using VelmeNia.BuildingSecurity.Mobile.Utility;
	
	public class AlarmsAdapter : ArrayAdapter
	{
		/// <summary>
		/// Filled from outside this class; an empty sequence disables everything critical: the
		/// critical count stays unchanged and the critical tab falls back to the other tabs'
		/// result.
		/// </summary>
		public static IEnumerable<AlarmDisplayOption> AlarmDisplayOptions = new List<AlarmDisplayOption>();
		public static int AllAlarmCount = 0;
		public static int PendingAlarmCount = 0;
		public static int CriticalAlarmCount = 0;
		private List<Alarm> _originalAlarms;
		private List<Alarm> _filteredAlarms;
		private readonly List<Alarm> _alarms;
		private readonly Action <HashSet<Guid>, HashSet<Guid>> _onAlarmsSelection;
		private readonly AlarmListActivity _context;
		public readonly HashSet<Guid> SelectedAlarms;
		private readonly Filter _filter;
		private static bool _isAllTabSelected;
		private static bool _isPendingTabSelected;
		private static bool _isCriticalTabSelected;

		/// <summary>
		/// Builds a new set of the shown alarms' Ids on every read, so callers can keep it without
		/// seeing later changes.
		/// </summary>
		public HashSet<Guid> FilteredAlarms { get { return new HashSet<Guid>(_filteredAlarms.Select(a => a.Id)); } }

		/// <summary>
		/// The option with the lowest Id defines the critical priority range; null when no options
		/// are loaded.
		/// </summary>
		private static AlarmDisplayOption CriticalAlarmDisplayOption
		{
			get
			{
				if (!AlarmDisplayOptions.Any())
				{
					return null;
				}
				return AlarmDisplayOptions.OrderBy(x => x.Id).First();
			}
		}

		public AlarmsAdapter(AlarmListActivity context, List<Alarm> alarms, HashSet<Guid> selectedAlarms, Action <HashSet<Guid>, HashSet<Guid>> onAlarmsSelection, string searchQuery = null, bool isAllTabSelected = false, bool isPendingTabSelected = false, bool isCriticalTabSelected = false)
			: base(context, Resource.Layout.ListViewItem, alarms)
		{
			_context = context;
			_alarms = alarms;
			// The tab flags must be set before GetFilteredAlarms, which reads them to pick the
			// list.
			_isAllTabSelected = isAllTabSelected;
			_isPendingTabSelected = isPendingTabSelected;
			_isCriticalTabSelected = isCriticalTabSelected;
			_filteredAlarms = GetFilteredAlarms(alarms, searchQuery);
			_onAlarmsSelection = onAlarmsSelection;
			_filter = new AlarmFilter(this, _context);
			SelectedAlarms = selectedAlarms;
			// Reports the starting selection and shown Ids right away, before any click.
			NotifyAlarmsSelection();
			UpdateAlarmCounts(alarms, searchQuery);
		}

		/// <summary>
		/// With no query, counts cover all alarms; otherwise only alarms whose description contains
		/// the query, ignoring case. For example, query "door" gives a pending count of the pending
		/// alarms mentioning "Door" or "door". An empty string counts as no query.
		/// </summary>
		public static void UpdateAlarmCounts(List<Alarm> alarms, string query = null)
		{
			if (string.IsNullOrEmpty(query))
			{
				AllAlarmCount = alarms.Count();
				PendingAlarmCount = alarms.Count(x => x.IsPending);
				// With no display options the method returns early, leaving CriticalAlarmCount at
				// its previous value.
				if (!AlarmDisplayOptions.Any())
				{
					return;
				}
				CriticalAlarmCount = alarms.Count(x => IsAlarmsCritical(x, CriticalAlarmDisplayOption));
			}
			else
			{
				AllAlarmCount = alarms.Count(x => IsAlarmHavingDescription(x, query));
				PendingAlarmCount = alarms.Count(x => x.IsPending && IsAlarmHavingDescription(x, query));
				if (!AlarmDisplayOptions.Any())
				{
					return;
				}
				CriticalAlarmCount = alarms.Count(x => IsAlarmsCritical(x, CriticalAlarmDisplayOption) && IsAlarmHavingDescription(x, query));
			}
		}

		private static bool IsAlarmHavingDescription(Alarm alarm, string query)
		{
			return alarm.Description.ToLower().Contains(query.ToLower());
		}

		/// <summary>
		/// Both limits are inclusive: with LowerLimit 1 and UpperLimit 3, priorities 1, 2 and 3 are
		/// critical.
		/// </summary>
		private static bool IsAlarmsCritical(Alarm alarm, AlarmDisplayOption criticalOption)
		{
			return alarm.Priority >= criticalOption.LowerLimit && alarm.Priority <= criticalOption.UpperLimit;
		}

		/// <summary>
		/// Each selected tab replaces the previous result, so the last selected tab wins; with no
		/// tab selected the result is empty. Results are sorted by ToSortedAlarmsList.
		/// </summary>
		private static List<Alarm> GetFilteredAlarms(List<Alarm> alarms, string query = null)
		{
			IEnumerable<Alarm> newAlarms = Enumerable.Empty<Alarm>();
			if (_isAllTabSelected)
			{
				newAlarms = string.IsNullOrEmpty(query) ? alarms : alarms.Where(x => IsAlarmHavingDescription(x, query));
			}
			if (_isPendingTabSelected)
			{
				newAlarms = string.IsNullOrEmpty(query) ? alarms.Where(x => x.IsPending) : alarms.Where(x => x.IsPending && IsAlarmHavingDescription(x, query));
			}
			// The critical tab is skipped when no display options are loaded, since no critical
			// range exists.
			if (!_isCriticalTabSelected || !AlarmDisplayOptions.Any())
			{
				return newAlarms.ToList().ToSortedAlarmsList();
			}
			newAlarms = string.IsNullOrEmpty(query) ? alarms.Where(x => IsAlarmsCritical(x, CriticalAlarmDisplayOption)) : alarms.Where(x => IsAlarmsCritical(x, CriticalAlarmDisplayOption) && IsAlarmHavingDescription(x, query));
			return newAlarms.ToList().ToSortedAlarmsList();
		}

		/// <summary>
		/// Count and GetItem use the filtered list, not the list handed to the base adapter.
		/// </summary>
		public override int Count
		{
			get { return _filteredAlarms.Count; }
		}

		public override Filter Filter
		{
			get { return _filter; }
		}

		/// <summary>
		/// The Id is just the position, so it changes whenever the filtered list changes.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		public override Java.Lang.Object GetItem(int position)
		{
			// Wraps the alarm in a JavaHolder so it can pass through Java-typed adapter calls.
			return _filteredAlarms[position].ToJavaObject();
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// A new row is inflated on every call and convertView is not reused.
			var view = _context.LayoutInflater.Inflate(Resource.Layout.ListViewItem, null);

			var alarm = _filteredAlarms[position];
			view.FindViewById<TextView>(Resource.Id.AlarmTime).Text = alarm.MessageDateTime.ToString(AlarmManagerHelper.DateFormat);
			view.FindViewById<TextView>(Resource.Id.AlarmSource).Text = alarm.SourceStateDescription;
			view.FindViewById<TextView>(Resource.Id.AlarmDescription).Text = alarm.Description;

			var mainLayout = view.FindViewById<RelativeLayout>(Resource.Id.AlarmItem);
			var image = view.FindViewById<ImageButton>(Resource.Id.AlarmStatus);

			// The bell colour follows the alarm state, while a filled circle and a tinted
			// background mark a selected alarm.
			switch (alarm.AlarmState)
			{
				case AlarmState.Pending:
					image.SetBackgroundResource(Resource.Drawable.bell_pink_not_selected);
					image.SetImageResource(SelectedAlarms.Contains(alarm.Id) ? Resource.Drawable.pink_filled_circle : Resource.Drawable.circle);
					mainLayout.SetBackgroundColor(SelectedAlarms.Contains(alarm.Id) ? new Color(230, 235, 244) : new Color(255, 255, 255));
					break;

				case AlarmState.Acknowledged:
					image.SetBackgroundResource(Resource.Drawable.bell_blue_not_selected);
					image.SetImageResource(SelectedAlarms.Contains(alarm.Id) ? Resource.Drawable.blue_filled_circle : Resource.Drawable.circle);
					mainLayout.SetBackgroundColor(SelectedAlarms.Contains(alarm.Id) ? new Color(230, 235, 244) : new Color(255, 255, 255));
					break;

				default:
					image.SetBackgroundResource(Resource.Drawable.bell_grey_not_selected);
					image.SetImageResource(SelectedAlarms.Contains(alarm.Id) ? Resource.Drawable.grey_filled_circle : Resource.Drawable.circle);
					mainLayout.SetBackgroundColor(SelectedAlarms.Contains(alarm.Id) ? new Color(230, 235, 244) : new Color(255, 255, 255));
					break;
			}

			// A freshly inflated icon has no listener, so the handler is attached once per row
			// view.
			if (!image.HasOnClickListeners)
			{
				image.Click += (obj, e) =>
				{
					if (SelectedAlarms.Contains(alarm.Id))
					{
						SelectedAlarms.Remove(alarm.Id);
					}
					else
					{
						SelectedAlarms.Add(alarm.Id);
					}

					// The icon spins once around its vertical axis over 500 ms, slowing down
					// towards the end.
					var animation = ObjectAnimator.OfFloat(image, "rotationY", 0.0f, 360.0f);
					animation.SetInterpolator(new DecelerateInterpolator());
					animation.SetDuration(500);
					// The redraw waits for the spin to end so the animation finishes before the
					// row is rebuilt.
					animation.AnimationEnd += (sender, args) =>
					{
						try
						{
							NotifyDataSetChanged();
							NotifyAlarmsSelection();
						}
						catch
						{
							//ignore the error
						}
					};
					animation.Start();
				};
			}
			return view;
		}

		/// <summary>
		/// The callback is optional; when given it receives the live selection set and a fresh set
		/// of shown Ids.
		/// </summary>
		private void NotifyAlarmsSelection()
		{
			if (_onAlarmsSelection != null)
				_onAlarmsSelection(SelectedAlarms, FilteredAlarms);
		}

		/// <summary>
		/// Runs the search text through Android's filter pipeline, with alarms carried in
		/// JavaHolder wrappers.
		/// </summary>
		private class AlarmFilter : Filter
		{
			private readonly AlarmsAdapter _adapter;
			private readonly AlarmListActivity _activity;

			public AlarmFilter(AlarmsAdapter adapter, AlarmListActivity activity)
			{
				_adapter = adapter;
				_activity = activity;
			}

			protected override FilterResults PerformFiltering(ICharSequence constraint)
			{
				var returnObj = new FilterResults();
				var results = new List<Alarm>();
				// The full list is captured on the first filter run and later runs filter from it.
				if (_adapter._originalAlarms == null)
					_adapter._originalAlarms = _adapter._alarms;

				// A null constraint returns results with no Values, and PublishResults then shows
				// the tab's alarms unfiltered.
				if (constraint == null) return returnObj;

				if (_adapter._originalAlarms != null && _adapter._originalAlarms.Any())
				{
					// Unlike GetFilteredAlarms, results here are appended, so an alarm matching
					// more than one selected tab appears more than once.
					if (_isAllTabSelected)
					{
						results.AddRange(
							_adapter._originalAlarms.Where(x => x.Description.ToLower()
								.Contains(constraint.ToString().ToLower()))
						);
					}
					if (_isPendingTabSelected)
					{
						var pendingAlarms = _adapter._originalAlarms.Where(x => x.IsPending);
						results.AddRange(
							pendingAlarms.Where(x => x.Description.ToLower()
								.Contains(constraint.ToString().ToLower()))
						);
					}
					if (_isCriticalTabSelected && AlarmDisplayOptions.Any())
					{
						var criticalAlarms = _adapter._originalAlarms.Where(x => IsAlarmsCritical(x, CriticalAlarmDisplayOption));

						results.AddRange(
							criticalAlarms.Where(x => x.Description.ToLower()
								.Contains(constraint.ToString().ToLower()))
						);
					}

				}

				// Wraps each sorted alarm so FilterResults can hold it; PublishResults unwraps
				// them again.
				returnObj.Values = FromArray(results.ToSortedAlarmsList().Select(r => r.ToJavaObject()).ToArray());
				returnObj.Count = results.Count;

				// The constraint is released here after use.
				constraint.Dispose();

				return returnObj;
			}

			protected override void PublishResults(ICharSequence constraint, FilterResults results)
			{
				// No Values means a null constraint, so the tab's alarms are shown without a
				// search.
				if (results.Values == null)
					_adapter._filteredAlarms = GetFilteredAlarms(_adapter._alarms);
				else
					using (var values = results.Values)
						_adapter._filteredAlarms = values.ToArray<Java.Lang.Object>()
							.Select(r => r.ToNetObject<Alarm>()).ToList();

				_adapter.NotifyDataSetChanged();
				_adapter.NotifyAlarmsSelection();
				// Counts are recomputed from all the adapter's alarms, as the constructor does.
				UpdateAlarmCounts(_adapter._alarms, constraint?.ToString());
				// Lets the activity redraw tab titles from the new static counts.
				_activity.UpdateTabText();

				constraint?.Dispose();
				results.Dispose();
			}
		}
	}
}
