/*
 * Lets .NET objects travel through Java-typed Android APIs by wrapping them in a Java object and
 * unwrapping them later. The adapter and its filter use this to move alarms through adapter items
 * and filter results.
 */
namespace AlarmManager.Helpers
{
	using System;
	using System.Reflection;

	public class JavaHolder : Java.Lang.Object
	{
		public readonly object Instance;

		public JavaHolder(object instance)
		{
			Instance = instance;
		}
	}

	public static class ObjectExtensions
	{
		public static TObject ToNetObject<TObject>(this Java.Lang.Object value)
		{
			// A null Java object gives the type's default value.
			if (value == null)
				return default(TObject);

			if (!(value is JavaHolder))
				throw new InvalidOperationException("Unable to convert to .NET object. Only Java.Lang.Object created with .ToJavaObject() can be converted.");

			try
			{
				return (TObject) ((JavaHolder) value).Instance;
			}
			finally
			{
				// The holder is disposed after reading, so each wrapper can be unwrapped once.
				value.Dispose();
			}
		}

		public static Java.Lang.Object ToJavaObject<TObject>(this TObject value)
		{
			// Null references give null; value types are always wrapped, even 0 or false.
			if (object.Equals(value, default(TObject)) && !typeof(TObject).IsValueType)
				return null;

			var holder = new JavaHolder(value);
			return holder;
		}

		public static TObject Cast<TObject>(this Java.Lang.Object obj) where TObject : class
		{
			// Reads a public property named Instance by reflection and returns null when none
			// exists or the value is not a TObject.
			var propInfo = obj.GetType().GetProperty("Instance");
			return propInfo != null ? propInfo.GetValue(obj, null) as TObject : null;
		}
	}
}
