// Stand-in for Mono.Android's Android.Views, Android.Views.Animations, Android.Animation, Android.Text
// and Android.Webkit: views that keep what the code sets, the options menu, and the inflaters that read
// Resources/layout and Resources/menu.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Android.Animation;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.StandIn;
using Android.Support.V4.Widget;
using Android.Widget;
using Java.Interop;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	public class View : Java.Lang.Object
	{
		internal readonly Context Context;
		internal string Background;

		public View(Context context) { Context = context; }

		public virtual int Id { get; set; } = -1;
		public virtual ViewStates Visibility { get; set; }
		public virtual bool Enabled { get; set; } = true;
		public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
		public event EventHandler Click;
		public bool HasOnClickListeners => Click != null;

		public void SetBackgroundColor(Color color) => Background = color.Hex;
		public void SetBackgroundResource(int resid) => Background = Context.Resources.Drawable(resid);
		/// <summary>
		/// Focus is always granted and true returned here, while Android returns false and leaves
		/// focus alone for a view that is not focusable or not visible.
		/// </summary>
		public bool RequestFocus() { Context.Device.Focused = this; return true; }
		public T FindViewById<T>(int id) where T : View => Find(id).JavaCast<T>();

		internal virtual View Find(int id) => Id == id ? this : null;
		internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
	}

	public abstract class ViewGroup : View
	{
		internal readonly List<View> Children = new List<View>();

		protected ViewGroup(Context context) : base(context) { }

		public virtual void AddView(View child) => Children.Add(child);
		public virtual void RemoveAllViews() => Children.Clear();

		internal override View Find(int id) => base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);

		public class LayoutParams : Java.Lang.Object
		{
			public const int FillParent = -1;
			public const int WrapContent = -2;
			public LayoutParams(int width, int height) { Width = width; Height = height; }
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height) { }
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
		}
	}

	public class SurfaceView : View
	{
		public SurfaceView(Context context) : base(context) { }
	}

	public interface IMenu : IJavaObject
	{
		IMenuItem FindItem(int id);
	}

	public interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		IMenuItem SetVisible(bool visible);
	}

	sealed class OptionsMenu : Java.Lang.Object, IMenu
	{
		internal readonly List<MenuItem> Items = new List<MenuItem>();
		public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);
	}

	sealed class MenuItem : Java.Lang.Object, IMenuItem
	{
		internal string Title = "";
		internal bool Visible = true;
		internal View ActionView;
		internal MenuItem(int id) { ItemId = id; }
		public int ItemId { get; }
		public IMenuItem SetVisible(bool visible) { Visible = visible; return this; }
	}

	// Reads Resources/menu/<name>.xml: <item android:id android:title android:visible android:actionViewClass>.
	public class MenuInflater : Java.Lang.Object
	{
		readonly Context _context;
		internal MenuInflater(Context context) { _context = context; }

		public void Inflate(int menuRes, IMenu menu)
		{
			var resources = _context.Resources;
			foreach (var e in XDocument.Load(resources.File("menu", menuRes)).Root.Descendants("item"))
			{
				string Attr(string name) => (string)e.Attribute(XName.Get(name, Resources.AndroidNs));
				((OptionsMenu)menu).Items.Add(new MenuItem(resources.Ref(Attr("id")))
				{
					Title = Attr("title") is string title ? resources.Text(title) : "",
					Visible = Attr("visible") != "false",
					ActionView = Attr("actionViewClass") switch
					{
						null => null,
						"android.widget.SearchView" => new SearchView(_context),
						var other => throw new NotSupportedException("action view class " + other),
					},
				});
			}
		}
	}

	// Reads Resources/layout/<name>.xml; android.R.layout.simple_list_item_1 is a single TextView.
	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context _context;
		internal LayoutInflater(Context context) { _context = context; }

		public View Inflate(int resource, ViewGroup root)
		{
			var view = resource == Android.Resource.Layout.SimpleListItem1
				? new TextView(_context)
				: Create(XDocument.Load(_context.Resources.File("layout", resource)).Root);
			if (root == null) return view;
			root.AddView(view);
			return root;
		}

		View Create(XElement e)
		{
			var tag = e.Name.LocalName;
			// An unknown tag throws NotSupportedException in this stub, where Android's inflater
			// throws an InflateException.
			View view = tag.Substring(tag.LastIndexOf('.') + 1) switch
			{
				"LinearLayout" => new LinearLayout(_context),
				"RelativeLayout" => new RelativeLayout(_context),
				"TextView" => new TextView(_context),
				"Button" => new Button(_context),
				"EditText" => new EditText(_context),
				"ListView" => new ListView(_context),
				"ImageButton" => new ImageButton(_context),
				"ImageView" => new ImageView(_context),
				"SurfaceView" => new SurfaceView(_context),
				"SearchView" => new SearchView(_context),
				"SwipeRefreshLayout" => new SwipeRefreshLayout(_context),
				_ => throw new NotSupportedException("Error inflating class " + tag),
			};
			var resources = _context.Resources;
			string Attr(string name) => (string)e.Attribute(XName.Get(name, Resources.AndroidNs));
			if (Attr("id") is string id) view.Id = resources.Ref(id);
			if (view is TextView text && Attr("text") is string value) text.Text = resources.Text(value);
			if (Attr("visibility") is string visibility) view.Visibility = Enum.Parse<ViewStates>(visibility, true);
			if (Attr("enabled") == "false") view.Enabled = false;
			if (view is ImageView image && Attr("src") is string src) image.SetImageResource(resources.Ref(src));
			if (Attr("background") is string background)
			{
				if (background.StartsWith("#")) view.SetBackgroundColor(Color.ParseColor(background));
				else view.SetBackgroundResource(resources.Ref(background));
			}
			foreach (var child in e.Elements()) ((ViewGroup)view).AddView(Create(child));
			return view;
		}
	}
}

namespace Android.Views.Animations
{
	public class DecelerateInterpolator : Java.Lang.Object, ITimeInterpolator
	{
		public DecelerateInterpolator() { }
	}
}

namespace Android.Animation
{
	public interface ITimeInterpolator : IJavaObject { }

	public abstract class Animator : Java.Lang.Object
	{
		public event EventHandler AnimationEnd;
		internal void RaiseEnd() => AnimationEnd?.Invoke(this, EventArgs.Empty);
	}

	// Nothing is drawn, so the animation is only its duration: AnimationEnd comes on the UI thread after it.
	public sealed class ObjectAnimator : Animator
	{
		long _duration = 300;
		ObjectAnimator() { }

		/// <summary>
		/// The target, property name and values are ignored, so no property ever changes; Android's
		/// ObjectAnimator sets the named property on the target over the duration.
		/// </summary>
		public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values) => new ObjectAnimator();

		/// <summary>
		/// The interpolator is dropped in this stub, unlike Android, which uses it to shape the
		/// animated values.
		/// </summary>
		public void SetInterpolator(ITimeInterpolator value) { }

		public Animator SetDuration(long duration) { _duration = duration; return this; }

		public void Start()
		{
			// Android throws an AndroidRuntimeException with this message, not an
			// InvalidOperationException.
			var ui = SynchronizationContext.Current as UiThread ?? throw new InvalidOperationException("Animators may only be run on Looper threads");
			ui.PostDelayed(RaiseEnd, _duration);
		}
	}
}

namespace Android.Text
{
	public class AfterTextChangedEventArgs : EventArgs { }
}

namespace Android.Webkit
{
	// Only so that `using Android.Webkit;` (002/SigninActivity.cs) has a namespace to import.
	public abstract class CookieManager : Java.Lang.Object { }
}
