// Stand-in for Mono.Android's Java.Lang, Java.Util, Java.Interop and Android.Runtime: the root of
// Java peers, char sequences, Character, Locale, JavaCast and the resource id fix-up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Java.Lang
{
	// Root of every Java peer. A peer here is a plain managed object, so Dispose has no JNI reference to drop.
	public class Object : Android.Runtime.IJavaObject
	{
		public void Dispose() { }

		// A Java array keeps the same managed instances, so they come back unchanged from ToArray.
		public static Object FromArray<T>(T[] value) => value == null ? null : new JavaArray(value.Cast<object>().ToArray());

		public T[] ToArray<T>() => ((JavaArray)this).Items.Cast<T>().ToArray();

		public static implicit operator Object(string value) => value == null ? null : new JavaString(value);
	}

	public interface ICharSequence : Android.Runtime.IJavaObject, IEnumerable<char> { }

	public sealed class Character : Object
	{
		public const sbyte DirectionalityRightToLeft = 1;
		public const sbyte DirectionalityRightToLeftArabic = 2;

		// Strong right-to-left letters are told apart by Unicode block (Hebrew and others: R, Arabic: AL);
		// everything else is reported as left-to-right (0).
		public static sbyte GetDirectionality(char ch) =>
			ch >= '\u0600' && ch <= '\u06FF' || ch >= '\u0750' && ch <= '\u077F' || ch >= '\u08A0' && ch <= '\u08FF' ||
			ch >= '\uFB50' && ch <= '\uFDFF' || ch >= '\uFE70' && ch <= '\uFEFE' ? DirectionalityRightToLeftArabic :
			ch >= '\u0590' && ch <= '\u05FF' || ch >= '\u07C0' && ch <= '\u085F' || ch >= '\uFB1D' && ch <= '\uFB4F' ? DirectionalityRightToLeft : (sbyte)0;
	}

	public class IllegalArgumentException : Exception
	{
		public IllegalArgumentException(string message) : base(message) { }
	}

	sealed class JavaArray : Object
	{
		internal readonly object[] Items;
		internal JavaArray(object[] items) { Items = items; }
	}

	sealed class JavaString : Object, ICharSequence
	{
		readonly string _value;
		internal JavaString(string value) { _value = value; }
		public override string ToString() => _value;
		public IEnumerator<char> GetEnumerator() => _value.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}

namespace Java.Util
{
	// The JVM default locale follows the device language: here the current culture. A culture-less
	// (C/POSIX) system is reported as "en" with no country, as a JVM does.
	public sealed class Locale : Java.Lang.Object
	{
		readonly CultureInfo _culture;
		Locale(CultureInfo culture) { _culture = culture; }

		public static Locale Default => new Locale(CultureInfo.CurrentCulture);

		bool Invariant => _culture.Name.Length == 0;

		// ISO-639 code, with the legacy codes Java still returns for Hebrew, Indonesian and Yiddish.
		public string Language => Invariant ? "en" : _culture.TwoLetterISOLanguageName switch { "he" => "iw", "id" => "in", "yi" => "ji", var code => code };

		public string Country => Invariant || _culture.IsNeutralCulture ? "" : new RegionInfo(_culture.Name).TwoLetterISORegionName;

		// The name in the locale's own language (the code asks for nothing else).
		public string GetDisplayName(Locale locale) => Invariant ? "English" : _culture.NativeName;
	}
}

namespace Java.Interop
{
	using Android.Runtime;

	public static class JavaObjectExtensions
	{
		public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject =>
			instance == null ? null : (TResult)(object)instance;
	}
}

namespace Android.Runtime
{
	public interface IJavaObject : IDisposable { }

	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class ResourceDesignerAttribute : Attribute
	{
		public ResourceDesignerAttribute(string fullName) { FullName = fullName; }
		public string FullName { get; }
		public bool IsApplication { get; set; }
	}

	// Runs the app's Resource.UpdateIdValues() once per process, which gives the library designers the
	// app's merged ids.
	public static class ResourceIdManager
	{
		static readonly object Gate = new object();
		static bool _done;
		internal static Assembly App;

		public static void UpdateIdValues()
		{
			lock (Gate)
			{
				if (_done) return;
				var resource = AppResourceClass();
				if (resource == null) return;
				_done = true;
				resource.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, null);
			}
		}

		// The class named by [assembly: ResourceDesigner(..., IsApplication = true)] in the app given to the
		// device, or else in the first loaded assembly that carries it.
		internal static Type AppResourceClass()
		{
			var app = App ?? AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetCustomAttribute<ResourceDesignerAttribute>()?.IsApplication == true);
			var designer = app?.GetCustomAttribute<ResourceDesignerAttribute>();
			return designer == null ? null : app.GetType(designer.FullName);
		}
	}

	// A .NET object held by a Java collection (what ArrayAdapter keeps for items that are not Java peers).
	sealed class JavaObject : Java.Lang.Object
	{
		readonly object _instance;
		internal JavaObject(object instance) { _instance = instance; }
		public override string ToString() => _instance.ToString();
	}
}

namespace Android
{
	// Framework resource ids (android.R).
	public sealed class Resource
	{
		public sealed class Id { public const int Home = 16908332; }
		public sealed class Layout { public const int SimpleListItem1 = 17367043; }
	}
}
