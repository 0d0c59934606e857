/*
 * Binds a list of alarm history entries to list view rows, filling each row's five text fields
 * from the entry at that position and reusing a recycled row when one is passed in.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using AlarmManager.Helpers;
using VelmeNia.BuildingSecurity.Mobile.Models;

namespace AlarmManager
{
    public class AlarmHistoryAdapter : ArrayAdapter
    {
        /// <summary>
        /// Kept for its layout inflater, which is used only when no recycled row is available.
        /// </summary>
        private readonly Activity _context;
        private List<AlarmHistoryEntry> _items;

        public AlarmHistoryAdapter(Activity context, List<AlarmHistoryEntry> items)
            : base(context, Resource.Layout.layoutAlarmHistoryListView, items)
        {
            _context = context;
            _items = items;
        }
        
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled row is reused as it is; all five text fields are overwritten below, so no
            // values from its earlier entry remain.
            if (convertView == null)
            {
                convertView = _context.LayoutInflater.Inflate(Resource.Layout.layoutAlarmHistoryListView, null);
            }
            
            // Reads the list passed to the constructor directly, so position must be within its
            // bounds.
            AlarmHistoryEntry entry = _items[position];
            
            // The timestamp is formatted with the date format shared through AlarmManagerHelper.
            convertView.FindViewById<TextView>(Resource.Id.textViewAlarmTimestamp).Text = entry.AlarmTimestamp.ToString(AlarmManagerHelper.DateFormat);
            convertView.FindViewById<TextView>(Resource.Id.textViewState).Text = entry.AlarmState;
            convertView.FindViewById<TextView>(Resource.Id.textViewStatus).Text = entry.AlarmStatus;
            convertView.FindViewById<TextView>(Resource.Id.textViewResponse).Text = entry.Response;
            convertView.FindViewById<TextView>(Resource.Id.textViewOperatorName).Text = entry.OperatorName;
            
            return convertView;
        }
    }
}
