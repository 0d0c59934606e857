// Stand-in for Mono.Android's Android.Graphics: the Color value.
using System.Collections.Generic;
using System.Globalization;

namespace Android.Graphics
{
	public struct Color
	{
		static readonly Dictionary<string, uint> Names = new Dictionary<string, uint>
		{
			["black"] = 0xFF000000, ["darkgray"] = 0xFF444444, ["gray"] = 0xFF888888, ["lightgray"] = 0xFFCCCCCC, ["white"] = 0xFFFFFFFF,
			["red"] = 0xFFFF0000, ["green"] = 0xFF00FF00, ["blue"] = 0xFF0000FF, ["yellow"] = 0xFFFFFF00, ["cyan"] = 0xFF00FFFF,
			["magenta"] = 0xFFFF00FF, ["aqua"] = 0xFF00FFFF, ["fuchsia"] = 0xFFFF00FF, ["darkgrey"] = 0xFF444444, ["grey"] = 0xFF888888,
			["lightgrey"] = 0xFFCCCCCC, ["lime"] = 0xFF00FF00, ["maroon"] = 0xFF800000, ["navy"] = 0xFF000080, ["olive"] = 0xFF808000,
			["purple"] = 0xFF800080, ["silver"] = 0xFFC0C0C0, ["teal"] = 0xFF008080,
		};

		readonly uint _argb;
		Color(uint argb) { _argb = argb; }

		public Color(int r, int g, int b) : this(0xFF000000 | (uint)(r & 255) << 16 | (uint)(g & 255) << 8 | (uint)(b & 255)) { }

		public static Color White => new Color(255, 255, 255);

		// #RRGGBB, #AARRGGBB or a colour name; anything else throws.
		public static Color ParseColor(string colorString)
		{
			if (colorString != null && colorString.StartsWith("#") && (colorString.Length == 7 || colorString.Length == 9) &&
			    uint.TryParse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
				return new Color(colorString.Length == 7 ? value | 0xFF000000 : value);
			if (colorString != null && Names.TryGetValue(colorString.ToLowerInvariant(), out value)) return new Color(value);
			// A null or empty string also reaches this throw in this stub, whereas Android's
			// parseColor reads the first character first and so fails with a NullPointerException
			// or StringIndexOutOfBoundsException.
			throw new Java.Lang.IllegalArgumentException("Unknown color");
		}

		internal string Hex => "#" + _argb.ToString("X8");
	}
}
