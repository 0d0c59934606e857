// Stand-in for AndHUD (namespace AndroidHUD): one process-wide progress HUD shown on the stand-in
// device, marshalled to its UI thread (blocking when called from another thread).
using System;
using Android.Content;
using Android.StandIn;

namespace AndroidHUD
{
	public enum MaskType { None = 1, Clear = 2, Black = 3 }

	public class AndHUD
	{
		static readonly Lazy<AndHUD> Instance = new Lazy<AndHUD>(() => new AndHUD());
		Device _device;

		public static AndHUD Shared => Instance.Value;

		// Shows a HUD over the context's screen, first dismissing any current one.
		public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black, TimeSpan? timeout = null,
			Action clickCallback = null, bool centered = true, Action cancelCallback = null)
		{
			var device = context.Device;
			device.Ui.Run(() =>
			{
				DismissCurrent();
				_device = device;
				device.ShowHud(context, status);
			});
		}

		// Dismisses the current HUD, if any.
		public void Dismiss(Context context = null) => (_device ?? context?.Device)?.Ui.Run(DismissCurrent);

		void DismissCurrent()
		{
			_device?.HideHud();
			_device = null;
		}
	}

	// AndHUD's designer ids, overwritten by the app's Resource.UpdateIdValues().
	public partial class Resource
	{
		public class Attribute { public static int ahBarColor, ahBarLength, ahBarWidth, ahCircleColor, ahDelayMillis, ahRadius, ahRimColor, ahRimWidth, ahSpinSpeed, ahText, ahTextColor, ahTextSize; }
		public class Drawable { public static int ic_errorstatus, ic_successstatus, roundedbg, roundedbgdark; }
		public class Id { public static int loadingImage, loadingProgressBar, loadingProgressWheel, textViewStatus; }
		public class Layout { public static int loading, loadingimage, loadingprogress; }
		public class String { public static int library_name; }
		public class Styleable
		{
			public static int[] ProgressWheel;
			public static int ProgressWheel_ahBarColor, ProgressWheel_ahBarLength, ProgressWheel_ahBarWidth, ProgressWheel_ahCircleColor, ProgressWheel_ahDelayMillis,
				ProgressWheel_ahRadius, ProgressWheel_ahRimColor, ProgressWheel_ahRimWidth, ProgressWheel_ahSpinSpeed, ProgressWheel_ahText, ProgressWheel_ahTextColor, ProgressWheel_ahTextSize;
		}
	}
}
