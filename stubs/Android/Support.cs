// Stand-in for Xamarin.Android.Support.v4: MenuItemCompat and SwipeRefreshLayout.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.View
{
	public class MenuItemCompat : Java.Lang.Object
	{
		// The instance of the item's android:actionViewClass.
		public static global::Android.Views.View GetActionView(IMenuItem item) => (item as MenuItem)?.ActionView;

		public interface IOnActionExpandListener : IJavaObject
		{
			bool OnMenuItemActionCollapse(IMenuItem item);
			bool OnMenuItemActionExpand(IMenuItem item);
		}
	}
}

namespace Android.Support.V4.Widget
{
	public class SwipeRefreshLayout : ViewGroup
	{
		public SwipeRefreshLayout(Context context) : base(context) { }

		public event EventHandler Refresh;
		public bool Refreshing { get; set; }

		// Takes colour resource ids; each must exist.
		public void SetColorScheme(params int[] colors)
		{
			foreach (var color in colors) Context.Resources.GetColor(color);
		}

		// The user's pull: the spinner shows (Refreshing) and Refresh fires, unless it already spins.
		internal void Pull()
		{
			if (Refreshing) return;
			Refreshing = true;
			Refresh?.Invoke(this, EventArgs.Empty);
		}
	}
}
