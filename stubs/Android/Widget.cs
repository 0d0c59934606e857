// Stand-in for Mono.Android's Android.Widget: text views, buttons, images, layouts, list views with
// their adapters and filters, the search view and toasts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.StandIn;
using Android.Text;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
	public class TextView : View
	{
		string _text = "";
		internal string TextColor;

		public TextView(Context context) : base(context) { }

		public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

		// Setting the text notifies the text watchers at once, as Android does.
		public string Text
		{
			get => _text;
			set { _text = value ?? ""; AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs()); }
		}

		public void SetTextColor(Color color) => TextColor = color.Hex;
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context) { }
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context) { }
	}

	public class ImageView : View
	{
		internal string Image;
		public ImageView(Context context) : base(context) { }
		public virtual void SetImageResource(int resId) => Image = Context.Resources.Drawable(resId);
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context) { }
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }
	}

	public enum LayoutRules { LeftOf = 0, RightOf = 1, AlignParentRight = 11, CenterInParent = 13 }

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context) : base(context) { }

		public new class LayoutParams : MarginLayoutParams
		{
			internal readonly Dictionary<LayoutRules, int> Rules = new Dictionary<LayoutRules, int>();
			public LayoutParams(int w, int h) : base(w, h) { }
			public void AddRule(LayoutRules verb) => Rules[verb] = -1;
			public void AddRule(LayoutRules verb, int subject) => Rules[verb] = subject;
		}
	}

	public class SearchView : LinearLayout
	{
		internal string Query = "";

		public SearchView(Context context) : base(context) { }

		public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

		internal void SetQuery(string text)
		{
			Query = text;
			QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(true, text));
		}

		public class QueryTextChangeEventArgs : EventArgs
		{
			public QueryTextChangeEventArgs(bool handled, string newText) { Handled = handled; NewText = newText; }
			public bool Handled { get; set; }
			public string NewText { get; }
		}
	}

	public abstract class AdapterView : ViewGroup
	{
		/// <summary>
		/// Android's last visible position depends on the measured row heights and the list's
		/// height; this stub fixes the screen at eight rows.
		/// </summary>
		internal const int RowsOnScreen = 8;
		internal int FirstVisiblePosition;

		protected AdapterView(Context context) : base(context) { }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		// A screen shows RowsOnScreen rows from the first visible one.
		public int LastVisiblePosition => System.Math.Min(ItemCount, FirstVisiblePosition + RowsOnScreen) - 1;

		internal virtual int ItemCount => 0;

		internal void PerformItemClick(View view, int position, long id) => ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}
	}

	public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }

	public abstract class AbsListView : AdapterView
	{
		protected AbsListView(Context context) : base(context) { }

		public event EventHandler<ScrollStateChangedEventArgs> ScrollStateChanged;

		// The user scrolls to the last row and lets go.
		internal void ScrollToEnd()
		{
			FirstVisiblePosition = System.Math.Max(0, ItemCount - RowsOnScreen);
			ScrollStateChanged?.Invoke(this, new ScrollStateChangedEventArgs(this, ScrollState.Idle));
		}

		public class ScrollStateChangedEventArgs : EventArgs
		{
			public ScrollStateChangedEventArgs(AbsListView view, ScrollState scrollState) { View = view; ScrollState = scrollState; }
			public AbsListView View { get; }
			public ScrollState ScrollState { get; }
		}
	}

	// Its children are the row views, built from the adapter (Count, then GetView(i, null, this)) in a
	// layout pass posted to the UI thread whenever the adapter is set or notifies a change.
	public class ListView : AbsListView
	{
		IListAdapter _adapter;
		bool _layoutPending;

		public ListView(Context context) : base(context) { }

		public IListAdapter Adapter
		{
			get => _adapter;
			set
			{
				if (_adapter is BaseAdapter old) old.Changed -= RequestLayout;
				_adapter = value;
				FirstVisiblePosition = 0;
				if (value is BaseAdapter adapter) adapter.Changed += RequestLayout;
				RequestLayout();
			}
		}

		internal override int ItemCount => _adapter?.Count ?? 0;

		void RequestLayout()
		{
			if (_layoutPending) return;
			_layoutPending = true;
			Context.Device.Ui.Post(() =>
			{
				_layoutPending = false;
				Children.Clear();
				// Every row is built, not only the visible ones, and convertView is always null,
				// so nothing is recycled, unlike Android's ListView, which creates only on-screen
				// rows and passes scrapped views back for reuse.
				for (int i = 0, count = ItemCount; i < count; i++) Children.Add(_adapter.GetView(i, null, this));
			});
		}
	}

	public interface IAdapter : IJavaObject
	{
		int Count { get; }
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public interface IListAdapter : IAdapter { }

	public interface IFilterable : IJavaObject
	{
		Filter Filter { get; }
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		internal event Action Changed;

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem(int position);
		public abstract long GetItemId(int position);
		public abstract View GetView(int position, View convertView, ViewGroup parent);

		public virtual void NotifyDataSetChanged() => Changed?.Invoke();
	}

	// Keeps its own copy of the items (strings become Java strings, other objects are wrapped), as the
	// Java ArrayList behind Android's ArrayAdapter does.
	public class ArrayAdapter : BaseAdapter, IFilterable
	{
		readonly Context _context;
		readonly int _resource;
		readonly List<Java.Lang.Object> _objects;

		public ArrayAdapter(Context context, int resource, IList objects)
		{
			_context = context;
			_resource = resource;
			_objects = objects.Cast<object>().Select(Wrap).ToList();
		}

		static Java.Lang.Object Wrap(object item) =>
			item == null ? null : item as Java.Lang.Object ?? (item is string text ? (Java.Lang.Object)text : new JavaObject(item));

		public override int Count => _objects.Count;
		public override Java.Lang.Object GetItem(int position) => _objects[position];
		public override long GetItemId(int position) => position;

		// The row layout's root must be a TextView; it shows the item's text.
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// A row root that is not a TextView fails here with InvalidCastException, where
			// Android's ArrayAdapter throws IllegalStateException ("ArrayAdapter requires the
			// resource ID to be a TextView").
			var view = (TextView)(convertView ?? new LayoutInflater(_context).Inflate(_resource, null));
			view.Text = _objects[position]?.ToString();
			return view;
		}

		// ArrayAdapter's own prefix filter is not used by the app; AlarmsAdapter brings its own.
		public virtual Filter Filter => null;

		public virtual void Clear() { _objects.Clear(); NotifyDataSetChanged(); }

		public virtual void AddAll(ICollection collection) { _objects.AddRange(collection.Cast<object>().Select(Wrap)); NotifyDataSetChanged(); }
	}

	// PerformFiltering runs off the UI thread (only the latest pending constraint is filtered);
	// PublishResults runs on the UI thread that created the filter.
	public abstract class Filter : Java.Lang.Object
	{
		readonly UiThread _ui;
		readonly object _gate = new object();
		string _pending;
		bool _hasPending, _running;

		protected Filter()
		{
			// Android fails off a Looper thread with a Java RuntimeException from its Handler, not
			// an InvalidOperationException.
			_ui = SynchronizationContext.Current as UiThread ?? throw new InvalidOperationException("Can't create handler inside thread that has not called Looper.prepare()");
		}

		protected abstract FilterResults PerformFiltering(ICharSequence constraint);
		protected abstract void PublishResults(ICharSequence constraint, FilterResults results);

		public void InvokeFilter(string constraint)
		{
			lock (_gate)
			{
				_pending = constraint;
				_hasPending = true;
				if (_running) return;
				_running = true;
			}
			_ui.BeginWork();
			Task.Run(Work);
		}

		void Work()
		{
			while (true)
			{
				string constraint;
				lock (_gate)
				{
					if (!_hasPending) { _running = false; break; }
					constraint = _pending;
					_hasPending = false;
				}
				FilterResults results;
				try { results = PerformFiltering(Chars(constraint)); }
				catch (System.Exception) { results = new FilterResults(); }
				_ui.Post(() => PublishResults(Chars(constraint), results));
			}
			_ui.EndWork();
		}

		// Each callback gets its own char sequence.
		static ICharSequence Chars(string text) => text == null ? null : new JavaString(text);

		protected internal class FilterResults : Java.Lang.Object
		{
			public Java.Lang.Object Values { get; set; }
			public int Count { get; set; }
		}
	}

	public enum ToastLength { Short = 0, Long = 1 }

	public class Toast : Java.Lang.Object
	{
		readonly Context _context;
		readonly string _text;
		Toast(Context context, string text) { _context = context; _text = text; }

		/// <summary>
		/// The duration is dropped in this stub, while Android uses it to choose how long the toast
		/// stays on screen.
		/// </summary>
		public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context, text);

		public void Show() => _context.Device.AddToast(_text);
	}
}
