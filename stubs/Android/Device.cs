// The stand-in device (no Android counterpart: it does the host's part of Android). One UI thread with
// a message queue and a SynchronizationContext, the activity stack and lifecycle, system services,
// the data folder (shared preferences, accounts), and a text console that drives the screen.
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Widget;
using Android.Views;
using Android.Widget;

namespace Android.StandIn
{
	public sealed class Device : IDisposable
	{
		const int StillMilliseconds = 600, MaxSettleMilliseconds = 15000;

		internal readonly UiThread Ui;
		internal readonly Context Application;
		internal View Focused;
		readonly List<Activity> _stack = new List<Activity>();
		readonly List<Dialog> _dialogs = new List<Dialog>();
		readonly Dictionary<string, SharedPreferences> _preferences = new Dictionary<string, SharedPreferences>();
		readonly List<string> _toasts = new List<string>();
		int _printedToasts, _vibrations, _printedVibrations;
		Type _launcher;
		bool _home;
		Context _hudOwner;
		string _hudStatus, _crash;
		Resources _resources;
		PackageManager _packageManager;
		volatile bool _network = true;

		// dataFolder: where preferences and accounts persist; default $DEVICE_DATA, else ~/.standin-device.
		public Device(string dataFolder = null)
		{
			DataFolder = dataFolder ?? Environment.GetEnvironmentVariable("DEVICE_DATA")
				?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".standin-device");
			Directory.CreateDirectory(DataFolder);
			Application = new DeviceContext(this);
			Ui = new UiThread(this);
		}

		public string DataFolder { get; }

		public bool NetworkConnected { get => _network; set => _network = value; }

		// The activity on screen (null on the home screen).
		public Activity Current { get { Activity top = null; Ui.Run(() => top = _home ? null : Top); return top; } }

		public int Vibrations => _vibrations;

		// Starts the app's [Activity(MainLauncher = true)] activity.
		public void StartLauncher(Assembly app) =>
			Start(app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));

		// Starts the app whose launcher activity this is. Resources come from Resources/ and the manifest
		// from AndroidManifest.xml, both under the base directory.
		public void Start(Type launcherActivity)
		{
			_launcher = launcherActivity;
			if (launcherActivity.Assembly.GetCustomAttribute<ResourceDesignerAttribute>()?.IsApplication == true)
				ResourceIdManager.App ??= launcherActivity.Assembly;
			Ui.Run(() =>
			{
				ResourceIdManager.UpdateIdValues();
				_resources = new Resources(ResourceIdManager.AppResourceClass(), Path.Combine(AppContext.BaseDirectory, "Resources"));
				Launch(new Intent(Application, launcherActivity));
			});
		}

		internal Resources Resources => _resources ?? throw new InvalidOperationException("No app has been started on the device.");

		internal PackageManager PackageManager => _packageManager ??= new PackageManager(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml"));

		internal Java.Lang.Object GetSystemService(string name) => name switch
		{
			Context.VibratorService => new Vibrator(this),
			Context.ConnectivityService => new ConnectivityManager(this),
			_ => null,
		};

		internal ISharedPreferences GetPreferences(string name)
		{
			lock (_preferences)
			{
				if (!_preferences.TryGetValue(name, out var preferences))
					_preferences[name] = preferences = new SharedPreferences(Path.Combine(DataFolder, "shared_prefs", name + ".xml"));
				return preferences;
			}
		}

		internal void AddToast(string text) { lock (_toasts) _toasts.Add(text); }

		internal void Vibrate() => Interlocked.Increment(ref _vibrations);

		Activity Top => _stack.LastOrDefault();

		// Activities: launching and finishing are posted to the UI thread, whatever thread asks.

		internal void StartActivity(Intent intent)
		{
			// Android reports an intent that no activity handles with an
			// ActivityNotFoundException; here it is an InvalidOperationException. Only an explicit
			// component or the MAIN/HOME intent is accepted, so an action-only intent is never
			// matched to one of the app's activities.
			if (intent.Component == null && !(intent.ActionName == Intent.ActionMain && intent.Categories.Contains(Intent.CategoryHome)))
				throw new InvalidOperationException("No Activity found to handle the intent");
			Ui.Post(() => Launch(intent));
		}

		internal void Finish(Activity activity) => Ui.Post(() => FinishNow(activity));

		void Launch(Intent intent)
		{
			if (intent.Component == null) { GoHome(); return; }
			var cleared = new List<Activity>();
			var index = intent.Flags.HasFlag(ActivityFlags.ClearTop) ? _stack.FindLastIndex(a => a.GetType() == intent.Component) : -1;
			if (index >= 0)
			{
				cleared = _stack.GetRange(index, _stack.Count - index);
				_stack.RemoveRange(index, cleared.Count);
				cleared.ForEach(Drop);
			}
			var previous = _home ? null : cleared.LastOrDefault() ?? Top;
			previous?.OnPause();
			var activity = (Activity)Activator.CreateInstance(intent.Component);
			activity.BaseContext = Application;
			activity.Intent = intent;
			_stack.Add(activity);
			_home = false;
			// savedInstanceState is always null, since no activity on this device is ever
			// recreated or restored from saved state, for example after a rotation.
			activity.OnCreate(null);
			activity.OnStart();
			activity.OnResume();
			Ui.Post(() => CreateOptionsMenu(activity));
			previous?.OnStop();
			cleared.ForEach(a => a.OnDestroy());
		}

		void CreateOptionsMenu(Activity activity)
		{
			if (activity.Finished) return;
			var menu = new OptionsMenu();
			activity.Menu = activity.OnCreateOptionsMenu(menu) && activity.OnPrepareOptionsMenu(menu) ? menu : null;
		}

		void FinishNow(Activity activity)
		{
			var index = _stack.IndexOf(activity);
			if (index < 0) return;
			var visible = !_home && index == _stack.Count - 1;
			_stack.RemoveAt(index);
			Drop(activity);
			if (visible)
			{
				activity.OnPause();
				if (Top is Activity below) { below.OnRestart(); below.OnStart(); below.OnResume(); }
				activity.OnStop();
			}
			activity.OnDestroy();
		}

		// A finished activity takes its windows (dialogs) with it.
		void Drop(Activity activity)
		{
			activity.Finished = true;
			_dialogs.RemoveAll(d => d.Owner == activity);
		}

		void GoHome()
		{
			// Going home calls only OnPause and OnStop. No instance state is saved, as Android
			// would do at this point.
			if (!_home && Top != null) { Top.OnPause(); Top.OnStop(); }
			_home = true;
		}

		// Back to the app from the home screen, or a fresh start when it has no activity left.
		void Open()
		{
			if (Top == null) Launch(new Intent(Application, _launcher));
			else if (_home) { _home = false; Top.OnRestart(); Top.OnStart(); Top.OnResume(); }
		}

		// An unhandled exception on the UI thread ends the app, as on a phone.
		internal void Crash(Exception e)
		{
			// Unlike on a phone, the process is not killed. Static fields keep their values,
			// background tasks go on, and actions already queued on the UI thread still run after
			// the stack is cleared.
			_crash = e.GetType().Name + ": " + e.Message;
			_stack.ForEach(a => a.Finished = true);
			_stack.Clear();
			_dialogs.Clear();
			_hudOwner = null;
		}

		internal void ShowDialog(Dialog dialog) => Ui.Run(() => { _dialogs.Remove(dialog); _dialogs.Add(dialog); });

		internal void DismissDialog(Dialog dialog) => Ui.Run(() => _dialogs.Remove(dialog));

		internal void ShowHud(Context owner, string status) { _hudOwner = owner; _hudStatus = status; }

		internal void HideHud() => _hudOwner = null;

		Dialog DialogOf(Activity top) => _dialogs.LastOrDefault(d => d.Owner == top);

		// The HUD shows over its activity while that is on screen (over any screen for another context).
		bool HudShown(Activity top) => _hudOwner != null && top != null && (_hudOwner == top || !(_hudOwner is Activity));

		// Console

		public void RunConsole(TextReader input, TextWriter output)
		{
			output.WriteLine(Run("screen"));
			string line;
			while ((line = input.ReadLine()) != null && line.Trim() != "quit")
			{
				output.WriteLine(Run(line));
				output.Flush();
			}
		}

		// Runs one console command, lets queued work run until the screen is still, and returns the screen.
		public string Run(string command)
		{
			var parts = (command ?? "").Trim().Split(' ', 2);
			var verb = parts[0];
			var rest = parts.Length > 1 ? parts[1].Trim() : "";
			string error = null;
			switch (verb)
			{
				case "quit": return "";
				case "":
				case "screen": break;
				case "wait":
					if (double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) Thread.Sleep(TimeSpan.FromSeconds(seconds));
					else error = "wait SECONDS";
					break;
				case "network":
					if (rest == "on" || rest == "off") NetworkConnected = rest == "on";
					else error = "network on|off";
					break;
				default:
					Ui.Run(() => error = Execute(verb, rest));
					break;
			}
			Settle();
			var screen = Screen();
			return error == null ? screen : "error: " + error + "\n" + screen;
		}

		// The screen, with the toasts and vibrations since the last print.
		public string Screen()
		{
			string screen = null;
			Ui.Run(() =>
			{
				screen = Render(out var toasts, out var vibrations);
				_printedToasts = toasts;
				_printedVibrations = vibrations;
				_crash = null;
			});
			return screen;
		}

		public void Dispose() => Ui.Stop();

		// Waits until the UI queue is empty, no HUD or refresh spinner shows and the screen has not
		// changed for a moment (at most MaxSettleMilliseconds).
		void Settle()
		{
			var clock = Stopwatch.StartNew();
			string last = null;
			long stillSince = 0;
			while (clock.ElapsedMilliseconds < MaxSettleMilliseconds)
			{
				string now = null;
				var busy = false;
				Ui.Run(() =>
				{
					now = Render(out _, out _);
					var top = _home ? null : Top;
					busy = Ui.Pending > 0 || HudShown(top) || Visible(top?.Content).OfType<SwipeRefreshLayout>().Any(s => s.Refreshing);
				});
				if (busy || now != last) { last = now; stillSince = clock.ElapsedMilliseconds; }
				else if (clock.ElapsedMilliseconds - stillSince >= StillMilliseconds) return;
				Thread.Sleep(50);
			}
		}

		string Execute(string verb, string rest)
		{
			if (verb == "open") { Open(); return null; }
			var top = _home ? null : Top;
			if (top == null) return "the app is not on screen";
			if (verb == "back")
			{
				if (HudShown(top)) return null;
				var dialog = DialogOf(top);
				if (dialog != null) dialog.Dismiss();
				else top.OnBackPressed();
				return null;
			}
			if (HudShown(top)) return "the progress HUD covers the screen";
			var args = rest.Split(' ');
			var bar = top.ActionBarIfCreated;
			switch (verb)
			{
				case "type":
					if (!(Find(top, args[0]) is EditText field)) return "no text field " + args[0];
					if (!field.Enabled) return args[0] + " is disabled";
					field.RequestFocus();
					field.Text = rest.Substring(args[0].Length).TrimStart();
					return null;
				case "tap":
					var view = Find(top, args[0]);
					if (view == null) return "no view " + args[0];
					if (!view.Enabled) return args[0] + " is disabled";
					view.PerformClick();
					return null;
				case "row":
				case "rowtap":
					var list = Find(top, args[0]) as ListView;
					if (list == null || args.Length < 2 || !int.TryParse(args[1], out var n) || n < 0 || n >= list.Children.Count) return "no row " + rest;
					if (verb == "row") { list.PerformItemClick(list.Children[n], n, list.Adapter.GetItemId(n)); return null; }
					var inRow = args.Length > 2 ? Visible(list.Children[n]).FirstOrDefault(v => IdName(v.Id) == args[2]) : null;
					if (inRow == null) return "no view " + rest;
					if (!inRow.Enabled) return rest + " is disabled";
					inRow.PerformClick();
					return null;
				case "tab":
					if (bar == null || bar.Hidden || !int.TryParse(rest, out var tab) || tab < 0 || tab >= bar.Tabs.Count) return "no tab " + rest;
					bar.SelectTab(bar.Tabs[tab]);
					return null;
				case "menu":
					if (rest == "home")
					{
						if (bar == null || bar.Hidden || !bar.HomeAsUp) return "no up button";
						top.OnOptionsItemSelected(new Views.MenuItem(Android.Resource.Id.Home));
						return null;
					}
					var item = MenuItems(top).FirstOrDefault(i => IdName(i.ItemId) == rest);
					if (item == null) return "no menu item " + rest;
					top.OnOptionsItemSelected(item);
					return null;
				case "search":
					var search = MenuItems(top).Select(i => i.ActionView).OfType<SearchView>().FirstOrDefault();
					if (search == null) return "no search view";
					search.SetQuery(rest);
					return null;
				case "refresh":
					if (!(Find(top, rest) is SwipeRefreshLayout swipe)) return "no refresh layout " + rest;
					swipe.Pull();
					return null;
				case "scroll":
					if (!(Find(top, rest) is ListView scrolled)) return "no list " + rest;
					scrolled.ScrollToEnd();
					return null;
				default:
					return "unknown command " + verb;
			}
		}

		// A view on screen by id name ("#n" for an id with no name), in the dialog first.
		View Find(Activity top, string name) =>
			Visible(DialogOf(top)?.Content).Concat(Visible(top.Content)).FirstOrDefault(v => v.Id != -1 && IdName(v.Id) == name);

		static IEnumerable<View> Visible(View view)
		{
			if (view == null || view.Visibility != ViewStates.Visible) yield break;
			yield return view;
			if (view is ViewGroup group)
				foreach (var child in group.Children.ToList())
					foreach (var v in Visible(child)) yield return v;
		}

		IEnumerable<Views.MenuItem> MenuItems(Activity top) =>
			top.ActionBarIfCreated?.Hidden == true || top.Menu == null ? Enumerable.Empty<Views.MenuItem>() : top.Menu.Items.Where(i => i.Visible);

		string IdName(int id) => _resources?.Name("id", id) ?? "#" + id;

		// Screen print

		string Render(out int toastCount, out int vibrations)
		{
			var s = new StringBuilder();
			if (_crash != null) s.AppendLine("crash: " + _crash);
			var top = _home ? null : Top;
			if (top == null) s.AppendLine("home screen");
			else
			{
				s.AppendLine("activity: " + top.GetType().Name);
				var bar = top.ActionBarIfCreated;
				if (bar != null && !bar.Hidden)
				{
					if (bar.HomeAsUp) s.AppendLine("up: home");
					if (bar.NavigationMode == ActionBarNavigationMode.Tabs && bar.Tabs.Count > 0)
						s.AppendLine("tabs: " + string.Join(" | ", bar.Tabs.Select((t, i) => i + " " + Quote(t.Text) + (t == bar.SelectedTab ? " *" : ""))));
				}
				Print(s, top.Content, 0);
				var items = MenuItems(top).ToList();
				if (items.Count > 0)
					s.AppendLine("menu: " + string.Join(", ", items.Select(i => IdName(i.ItemId) + " " + Quote(i.Title) + (i.ActionView is SearchView v ? " search=" + Quote(v.Query) : ""))));
				var dialog = DialogOf(top);
				if (dialog != null)
				{
					s.AppendLine("dialog: " + Quote(dialog.Title));
					Print(s, dialog.Content, 1);
				}
				if (HudShown(top)) s.AppendLine("progress: shown" + (_hudStatus == null ? "" : " " + Quote(_hudStatus)));
			}
			lock (_toasts)
			{
				toastCount = _toasts.Count;
				foreach (var toast in _toasts.Skip(_printedToasts)) s.AppendLine("toast: " + toast);
			}
			vibrations = _vibrations;
			if (vibrations > _printedVibrations) s.AppendLine("vibrations: " + (vibrations - _printedVibrations));
			return s.ToString();
		}

		// Each visible view with an id or a text, nested under the printed views that hold it; list rows by index.
		void Print(StringBuilder s, View view, int depth)
		{
			if (view == null || view.Visibility != ViewStates.Visible) return;
			if (view.Id != -1 || view is TextView { Text.Length: > 0 })
			{
				s.Append(' ', depth * 2).AppendLine(Describe(view));
				depth++;
			}
			if (!(view is ViewGroup group)) return;
			var children = group.Children.ToList();
			for (var i = 0; i < children.Count; i++)
			{
				if (view is ListView) s.Append(' ', depth * 2).AppendLine("[" + i + "]");
				Print(s, children[i], view is ListView ? depth + 1 : depth);
			}
		}

		string Describe(View view)
		{
			var s = new StringBuilder(view.GetType().Name);
			if (view.Id != -1) s.Append(' ').Append(IdName(view.Id));
			if (view is TextView text) s.Append(' ').Append(Quote(text.Text));
			if (!view.Enabled) s.Append(" disabled");
			if (view == Focused) s.Append(" focused");
			if (view is ImageView { Image: not null } image) s.Append(" img=").Append(image.Image);
			if (view.Background != null) s.Append(" bg=").Append(view.Background);
			if (view is TextView { TextColor: not null } colored) s.Append(" color=").Append(colored.TextColor);
			if (view is SwipeRefreshLayout { Refreshing: true }) s.Append(" refreshing");
			if (view is ListView list) s.Append(" rows=").Append(list.Children.Count);
			return s.ToString();
		}

		static string Quote(string text) => "\"" + (text ?? "").Replace("\n", "\\n") + "\"";
	}

	// The application context: every call goes to the device.
	sealed class DeviceContext : Context
	{
		readonly Device _device;
		internal DeviceContext(Device device) { _device = device; }
		internal override Device Device => _device;
		public override void StartActivity(Intent intent) => _device.StartActivity(intent);
	}

	// The main (UI) thread: a message queue run by one thread, which is also the SynchronizationContext
	// that awaits on it resume through. Pending counts queued messages, delayed and background work, and
	// async void methods begun on it that have not yet ended.
	sealed class UiThread : SynchronizationContext
	{
		readonly Device _device;
		readonly Thread _thread;
		readonly Queue<Action> _queue = new Queue<Action>();
		int _pending;
		volatile bool _stopped;

		internal UiThread(Device device)
		{
			_device = device;
			_thread = new Thread(Loop) { IsBackground = true, Name = "main" };
			_thread.Start();
		}

		internal bool IsCurrent => Thread.CurrentThread == _thread;
		internal int Pending => Volatile.Read(ref _pending);

		public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));
		public override void Send(SendOrPostCallback d, object state) => Run(() => d(state));
		public override SynchronizationContext CreateCopy() => this;
		// An async void method (OnCreate, click handlers...) counts as work until it has run to its end.
		public override void OperationStarted() => BeginWork();
		public override void OperationCompleted() => EndWork();

		internal void Post(Action action)
		{
			lock (_queue)
			{
				if (_stopped) return;
				Interlocked.Increment(ref _pending);
				_queue.Enqueue(action);
				Monitor.Pulse(_queue);
			}
		}

		internal void PostDelayed(Action action, long milliseconds)
		{
			BeginWork();
			Task.Delay(TimeSpan.FromMilliseconds(milliseconds)).ContinueWith(_ => { Post(action); EndWork(); });
		}

		internal void BeginWork() => Interlocked.Increment(ref _pending);
		internal void EndWork() => Interlocked.Decrement(ref _pending);

		// Runs the action on the UI thread and waits for it (inline when already there).
		internal void Run(Action action)
		{
			if (IsCurrent) { action(); return; }
			var done = new ManualResetEventSlim();
			Post(() => { try { action(); } finally { done.Set(); } });
			while (!done.Wait(100)) if (_stopped) return;
		}

		void Loop()
		{
			SetSynchronizationContext(this);
			while (true)
			{
				Action action;
				lock (_queue)
				{
					while (_queue.Count == 0 && !_stopped) Monitor.Wait(_queue);
					if (_stopped) return;
					action = _queue.Dequeue();
				}
				Interlocked.Decrement(ref _pending);
				try { action(); }
				catch (Exception e) { _device.Crash(e); }
			}
		}

		internal void Stop()
		{
			lock (_queue) { _stopped = true; _queue.Clear(); Monitor.Pulse(_queue); }
			if (!IsCurrent) _thread.Join(5000);
		}
	}
}
