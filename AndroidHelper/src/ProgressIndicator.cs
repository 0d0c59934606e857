/*
 * Shows and dismisses a black-masked AndHUD overlay with no status text on the given activity.
 */
using Android.App;
using AndroidHUD;

namespace AndroidHelper
{
	public static class ProgressIndicator
	{
		public static void Show(Activity activity)
		{
			AndHUD.Shared.Show(activity, null, -1, MaskType.Black);
		}

		public static void Hide(Activity activity)
		{
			AndHUD.Shared.Dismiss(activity);
		}
	}
}
