// Stand-in for Mono.Android's Android.Content, Android.Content.PM and Android.Content.Res: contexts,
// intents, shared preferences, the package manager (read from AndroidManifest.xml) and resources
// (read from the Resources folder and named through the app's Resource class).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.StandIn;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string VibratorService = "vibrator";
		public const string ConnectivityService = "connectivity";

		internal abstract Device Device { get; }

		public virtual Context ApplicationContext => Device.Application;
		public virtual Resources Resources => Device.Resources;
		public virtual PackageManager PackageManager => Device.PackageManager;
		public virtual string PackageName => Device.PackageManager.Package;

		public virtual Java.Lang.Object GetSystemService(string name) => Device.GetSystemService(name);
		public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Device.GetPreferences(name);
		public abstract void StartActivity(Intent intent);

		public string GetString(int resId) => Resources.GetString(resId);
		public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.Format(resId, formatArgs);
		public string GetText(int resId) => Resources.GetString(resId);
	}

	public class ContextWrapper : Context
	{
		public ContextWrapper(Context @base) { BaseContext = @base; }
		public Context BaseContext { get; internal set; }
		internal override Device Device => BaseContext.Device;
		public override void StartActivity(Intent intent) => BaseContext.StartActivity(intent);
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string CategoryHome = "android.intent.category.HOME";

		internal readonly Type Component;
		internal readonly List<string> Categories = new List<string>();
		internal string ActionName;
		internal ActivityFlags Flags;
		readonly Dictionary<string, string> _extras = new Dictionary<string, string>();

		public Intent() { }
		public Intent(Context packageContext, Type type) { Component = type; }

		public Intent SetAction(string action) { ActionName = action; return this; }
		public Intent AddCategory(string category) { Categories.Add(category); return this; }
		public Intent PutExtra(string name, string value) { _extras[name] = value; return this; }
		public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
		public string GetStringExtra(string name) => _extras.TryGetValue(name, out var value) ? value : null;
	}

	[Flags] public enum ActivityFlags { ClearTop = 0x4000000 }

	[Flags] public enum FileCreationMode { Private = 0 }

	public interface ISharedPreferences : Android.Runtime.IJavaObject
	{
		string GetString(string key, string defValue);
		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
	{
		ISharedPreferencesEditor PutString(string key, string value);
		bool Commit();
	}

	// One instance per name and device, kept in <data folder>/shared_prefs/<name>.xml in Android's own format.
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		readonly string _file;
		readonly Dictionary<string, string> _values = new Dictionary<string, string>();

		internal SharedPreferences(string file)
		{
			_file = file;
			if (File.Exists(file))
				foreach (var e in XDocument.Load(file).Root.Elements("string")) _values[(string)e.Attribute("name")] = e.Value;
		}

		public string GetString(string key, string defValue) { lock (_values) return _values.TryGetValue(key, out var value) ? value : defValue; }

		public ISharedPreferencesEditor Edit() => new Editor(this);

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences _preferences;
			readonly Dictionary<string, string> _changes = new Dictionary<string, string>();
			internal Editor(SharedPreferences preferences) { _preferences = preferences; }

			public ISharedPreferencesEditor PutString(string key, string value) { _changes[key] = value; return this; }

			/// <summary>
			/// Commit always returns true, and a failed write throws out of Save. Android's commit
			/// returns false when the write fails.
			/// </summary>
			public bool Commit()
			{
				var values = _preferences._values;
				lock (values)
				{
					foreach (var change in _changes)
						if (change.Value == null) values.Remove(change.Key); else values[change.Key] = change.Value;
					Directory.CreateDirectory(Path.GetDirectoryName(_preferences._file));
					new XDocument(new XElement("map", values.Select(v => new XElement("string", new XAttribute("name", v.Key), v.Value)))).Save(_preferences._file);
				}
				return true;
			}
		}
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Portrait = 1 }

	[Flags] public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }

	[Flags] public enum PackageInfoFlags { Activities = 1 }

	public class PackageInfo : Java.Lang.Object
	{
		public string VersionName { get; internal set; }
	}

	// Knows the one installed package: package and android:versionName of AndroidManifest.xml.
	public class PackageManager : Java.Lang.Object
	{
		internal readonly string Package, VersionName;

		internal PackageManager(string manifest)
		{
			var root = XDocument.Load(manifest).Root;
			Package = (string)root.Attribute("package");
			VersionName = (string)root.Attribute(XName.Get("versionName", Resources.AndroidNs));
		}

		public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
			packageName == Package ? new PackageInfo { VersionName = VersionName } : throw new NameNotFoundException(packageName);

		public class NameNotFoundException : Exception
		{
			public NameNotFoundException(string name) : base(name) { }
		}
	}
}

namespace Android.Content.Res
{
	// Resource ids are named through the app's Resource class (its Id, Layout, Menu, String, Color,
	// Drawable and Style classes); values come from Resources/values/*.xml, files from
	// Resources/layout, menu and drawable.
	public class Resources : Java.Lang.Object
	{
		internal const string AndroidNs = "http://schemas.android.com/apk/res/android";
		static readonly string[] Kinds = { "id", "layout", "menu", "string", "color", "drawable", "style" };
		readonly Dictionary<string, Dictionary<int, string>> _names = new Dictionary<string, Dictionary<int, string>>();
		readonly Dictionary<string, Dictionary<string, int>> _ids = new Dictionary<string, Dictionary<string, int>>();
		readonly Dictionary<string, string> _values = new Dictionary<string, string>();
		readonly string _folder;

		internal Resources(Type resourceClass, string folder)
		{
			_folder = folder;
			foreach (var kind in Kinds)
			{
				var names = _names[kind] = new Dictionary<int, string>();
				var ids = _ids[kind] = new Dictionary<string, int>();
				var type = resourceClass?.GetNestedType(char.ToUpperInvariant(kind[0]) + kind.Substring(1));
				foreach (var field in type?.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)) ?? Enumerable.Empty<FieldInfo>())
				{
					var id = (int)field.GetValue(null);
					names.TryAdd(id, field.Name);
					ids[field.Name] = id;
				}
			}
			var values = Path.Combine(folder, "values");
			if (Directory.Exists(values))
				foreach (var file in Directory.GetFiles(values, "*.xml"))
					foreach (var e in XDocument.Load(file).Root.Elements())
						_values[e.Name.LocalName + "/" + ((string)e.Attribute("name"))?.Replace('.', '_')] = e.Name.LocalName == "string" ? Unescape(e.Value) : e.Value.Trim();
		}

		public Color GetColor(int id) => Color.ParseColor(Value("color", id));

		public string GetString(int id) => Value("string", id);

		// Java String.format for the specifiers string resources use: %s, %1$s, %S, %d, %%, %n.
		internal string Format(int id, Java.Lang.Object[] args)
		{
			var next = 0;
			// This differs from Java's String.format in three ways: a specifier outside this set,
			// such as %5d, stays in the text unchanged; %d takes any argument through ToString;
			// and a missing argument gives an IndexOutOfRangeException rather than Java's format
			// exceptions.
			return Regex.Replace(GetString(id), @"%(?:(\d+)\$)?([sSd%n])", m =>
			{
				var conversion = m.Groups[2].Value;
				if (conversion == "%") return "%";
				if (conversion == "n") return "\n";
				var arg = args[m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++]?.ToString() ?? "null";
				return conversion == "S" ? arg.ToUpperInvariant() : arg;
			});
		}

		internal string Name(string kind, int id) => _names[kind].TryGetValue(id, out var name) ? name : null;

		// "@+id/x", "@id/x", "@string/x", "@drawable/x", "@color/x" → the id the app's Resource class gives it.
		internal int Ref(string reference)
		{
			var m = Regex.Match(reference, @"^@\+?(\w+)/(\w+)$");
			return m.Success && _ids.TryGetValue(m.Groups[1].Value, out var ids) && ids.TryGetValue(m.Groups[2].Value, out var id)
				? id : throw new NotFoundException(reference);
		}

		// A literal text or a "@string/x" reference.
		internal string Text(string value) => value.StartsWith("@string/") ? GetString(Ref(value)) : value;

		internal string File(string folder, int id)
		{
			var name = Name(folder, id) ?? throw new NotFoundException($"Resource ID #0x{id:x}");
			var dir = Path.Combine(_folder, folder);
			return (Directory.Exists(dir) ? Directory.EnumerateFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f).Equals(name, StringComparison.OrdinalIgnoreCase)) : null)
				?? throw new NotFoundException($"res/{folder}/{name}");
		}

		// How a background or image resource shows: "@drawable/name", or the colour of a colour resource.
		internal string Drawable(int id)
		{
			if (id == 0) return null;
			if (Name("color", id) != null) return GetColor(id).Hex;
			File("drawable", id);
			return "@drawable/" + Name("drawable", id);
		}

		internal void CheckStyle(int id) => Value("style", id);

		string Value(string kind, int id)
		{
			var name = Name(kind, id) ?? throw new NotFoundException($"Resource ID #0x{id:x}");
			return _values.TryGetValue(kind + "/" + name, out var value) ? value : throw new NotFoundException($"@{kind}/{name}");
		}

		static string Unescape(string text)
		{
			text = text.Trim();
			if (text.Length > 1 && text[0] == '"' && text[^1] == '"') text = text[1..^1];
			return Regex.Replace(text, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value);
		}

		public class NotFoundException : Exception
		{
			public NotFoundException(string name) : base(name) { }
		}
	}
}
