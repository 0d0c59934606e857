// Stand-in for Mono.Android's Android.App: activities (driven by the stand-in device), the action bar
// with tabs, dialogs and the [Activity] attribute.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Interop;

namespace Android.App
{
	public class Activity : ContextWrapper
	{
		ActionBar _actionBar;
		internal View Content;
		internal OptionsMenu Menu;
		internal bool Finished;

		public Activity() : base(null) { }

		public virtual Intent Intent { get; set; }
		public virtual ActionBar ActionBar => _actionBar ??= new ActionBar();
		internal ActionBar ActionBarIfCreated => _actionBar;
		public virtual MenuInflater MenuInflater => new MenuInflater(this);
		public virtual LayoutInflater LayoutInflater => new LayoutInflater(this);

		/// <summary>
		/// These lifecycle methods have empty bodies, and nothing checks that an override calls the
		/// base method. Android throws a SuperNotCalledException when an override such as OnCreate
		/// skips the base call.
		/// </summary>
		protected internal virtual void OnCreate(Bundle savedInstanceState) { }
		protected internal virtual void OnStart() { }
		protected internal virtual void OnRestart() { }
		protected internal virtual void OnResume() { }
		protected internal virtual void OnPause() { }
		protected internal virtual void OnStop() { }
		protected internal virtual void OnDestroy() { }

		public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
		public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
		public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
		public virtual void OnBackPressed() => Finish();

		public virtual void SetContentView(int layoutResID) => Content = LayoutInflater.Inflate(layoutResID, null);
		public T FindViewById<T>(int id) where T : View => Content?.Find(id).JavaCast<T>();

		// Runs at once on the UI thread, else posts to it.
		public void RunOnUiThread(Action action)
		{
			if (Device.Ui.IsCurrent) action();
			else Device.Ui.Post(action);
		}

		public virtual void Finish() => Device.Finish(this);
		public override void StartActivity(Intent intent) => Device.StartActivity(intent);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
	}

	public enum ActionBarNavigationMode { Standard = 0, Tabs = 2 }

	public abstract class FragmentTransaction : Java.Lang.Object { }

	public class ActionBar : Java.Lang.Object
	{
		internal readonly List<Tab> Tabs = new List<Tab>();
		internal bool Hidden, HomeAsUp;

		internal ActionBar() { }

		public ActionBarNavigationMode NavigationMode { get; set; }
		public Tab SelectedTab { get; private set; }

		public Tab NewTab() => new Tab();

		// The first tab added is selected.
		public void AddTab(Tab tab) => AddTab(tab, Tabs.Count == 0);

		public void AddTab(Tab tab, bool setSelected)
		{
			Tabs.Add(tab);
			if (setSelected) SelectTab(tab);
		}

		// Listeners are called only in tab mode; otherwise the selection is just remembered.
		internal void SelectTab(Tab tab)
		{
			if (NavigationMode != ActionBarNavigationMode.Tabs) { SelectedTab = tab; return; }
			// Here a tab with no listener fails only when it is selected in tab mode, and with an
			// InvalidOperationException. Android's AddTab throws an IllegalStateException with
			// this message as soon as such a tab is added.
			if (tab.Listener == null) throw new InvalidOperationException("Action Bar Tab must have a Callback");
			var old = SelectedTab;
			if (old == tab) { tab.Listener.OnTabReselected(tab, null); return; }
			old?.Listener.OnTabUnselected(old, null);
			SelectedTab = tab;
			tab.Listener.OnTabSelected(tab, null);
		}

		public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => HomeAsUp = showHomeAsUp;
		public void Hide() => Hidden = true;

		public class Tab : Java.Lang.Object
		{
			internal ITabListener Listener;
			internal Tab() { }
			public string Text { get; private set; }
			public Tab SetText(string text) { Text = text; return this; }
			public Tab SetTabListener(ITabListener listener) { Listener = listener; return this; }
		}

		public interface ITabListener : IJavaObject
		{
			void OnTabReselected(Tab tab, FragmentTransaction ft);
			void OnTabSelected(Tab tab, FragmentTransaction ft);
			void OnTabUnselected(Tab tab, FragmentTransaction ft);
		}
	}

	public class Dialog : Java.Lang.Object
	{
		internal readonly Context Owner;
		internal View Content;
		internal string Title;

		public Dialog(Context context, int themeResId)
		{
			Owner = context;
			if (themeResId != 0) context.Resources.CheckStyle(themeResId);
		}

		public bool IsShowing { get; private set; }

		public void SetTitle(int titleId) => Title = Owner.GetString(titleId);
		public void SetContentView(int layoutResID) => Content = new LayoutInflater(Owner).Inflate(layoutResID, null);
		public T FindViewById<T>(int id) where T : View => Content?.Find(id).JavaCast<T>();

		public void Show() { IsShowing = true; Owner.Device.ShowDialog(this); }
		public void Dismiss() { IsShowing = false; Owner.Device.DismissDialog(this); }
	}
}
