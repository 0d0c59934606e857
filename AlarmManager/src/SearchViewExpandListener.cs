/*
 * Resets the search when the search menu item collapses, by running the adapter's filter with an
 * empty string. An empty string matches every description, so the list and counts return to the
 * plain tab view.
 */
namespace AlarmManager
{
	using System;
	using Android.Support.V4.View;
	using Android.Views;
	using Android.Widget;

	public class SearchViewExpandListener : Java.Lang.Object, MenuItemCompat.IOnActionExpandListener
	{
		private readonly IFilterable _adapter;

		public SearchViewExpandListener(IFilterable adapter)
		{
			// A null adapter is refused here, so the collapse handler can use it without a check.
			if (adapter == null)
			{
				throw new Exception("empty filter");
			}

			_adapter = adapter;
		}

		public bool OnMenuItemActionCollapse(IMenuItem item)
		{
			_adapter.Filter.InvokeFilter("");
			return true;
		}

		public bool OnMenuItemActionExpand(IMenuItem item)
		{
			// Returning true lets the item expand.
			return true;
		}
	}
}
