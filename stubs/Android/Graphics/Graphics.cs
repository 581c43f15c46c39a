// Stand-in for Android.Graphics (Mono.Android): colours as ARGB values, and bitmaps and drawables
// that hold nothing to draw.
using System.Globalization;

namespace Android.Graphics
{
    public partial struct Color
    {
        public Color(int argb) { Argb = argb; }

        public int Argb { get; }

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));

        public static Color Black => new Color(unchecked((int)0xFF000000));

        public static Color Transparent => new Color(0);

        public static implicit operator int(Color color) => color.Argb;

        /// <summary>"#RRGGBB" or "#AARRGGBB", as Android reads them; anything else throws.</summary>
        public static Color ParseColor(string colorString)
        {
            if (colorString is ['#', .. var hex] && hex.Length is 6 or 8 && uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
                return new Color(unchecked((int)(hex.Length == 6 ? value | 0xFF000000 : value)));
            throw new Java.Lang.IllegalArgumentException("Unknown color");
        }
    }

    public partial class Bitmap : Java.Lang.Object { }
}

namespace Android.Graphics.Drawables
{
    public partial class Drawable : Java.Lang.Object
    {
        internal int ResourceId;

        public void SetTint(int tintColor) { }
    }

    public partial class BitmapDrawable : Drawable { }
}
