// Stand-in for Android's graphics types (Android.Graphics): values only, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int _argb;
        public Color(int argb) { _argb = argb; }
        public byte A => (byte)(_argb >> 24);
        public byte R => (byte)(_argb >> 16);
        public byte G => (byte)(_argb >> 8);
        public byte B => (byte)_argb;
        public int ToArgb() => _argb;
        public static implicit operator int(Color c) => c._argb;
        public static bool operator ==(Color a, Color b) => a._argb == b._argb;
        public static bool operator !=(Color a, Color b) => a._argb != b._argb;
        public override bool Equals(object o) => o is Color c && c._argb == _argb;
        public override int GetHashCode() => _argb;
        public override string ToString() => "#" + _argb.ToString("X8");

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(unchecked((int)0xFFFFFFFF));

        // The names android.graphics.Color.parseColor knows.
        static readonly Dictionary<string, uint> Names = new Dictionary<string, uint>
        {
            ["black"] = 0xFF000000, ["darkgray"] = 0xFF444444, ["gray"] = 0xFF888888, ["lightgray"] = 0xFFCCCCCC, ["white"] = 0xFFFFFFFF,
            ["red"] = 0xFFFF0000, ["green"] = 0xFF00FF00, ["blue"] = 0xFF0000FF, ["yellow"] = 0xFFFFFF00, ["cyan"] = 0xFF00FFFF,
            ["magenta"] = 0xFFFF00FF, ["aqua"] = 0xFF00FFFF, ["fuchsia"] = 0xFFFF00FF, ["darkgrey"] = 0xFF444444, ["grey"] = 0xFF888888,
            ["lightgrey"] = 0xFFCCCCCC, ["lime"] = 0xFF00FF00, ["maroon"] = 0xFF800000, ["navy"] = 0xFF000080, ["olive"] = 0xFF808000,
            ["purple"] = 0xFF800080, ["silver"] = 0xFFC0C0C0, ["teal"] = 0xFF008080,
        };

        // #RRGGBB or #AARRGGBB or a known name; anything else throws as Android does.
        public static Color ParseColor(string colorString)
        {
            if (colorString == null) throw new NullReferenceException();
            if (colorString.Length > 0 && colorString[0] == '#')
            {
                var hex = colorString.Substring(1);
                if ((hex.Length == 6 || hex.Length == 8) && uint.TryParse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out var v))
                    return new Color(unchecked((int)(hex.Length == 6 ? v | 0xFF000000 : v)));
                throw new Java.Lang.IllegalArgumentException("Unknown color");
            }
            if (Names.TryGetValue(colorString.ToLowerInvariant(), out var n)) return new Color(unchecked((int)n));
            throw new Java.Lang.IllegalArgumentException("Unknown color");
        }
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    [Flags]
    public enum PaintFlags { AntiAlias = 1, FilterBitmap = 2, Dither = 4, UnderlineText = 8, StrikeThruText = 16, FakeBoldText = 32 }

    public class Typeface : Java.Lang.Object
    {
        public string Source { get; private set; }

        // Fonts are not read; the asset must exist, as Android refuses a missing font asset.
        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            if (path == null || !File.Exists(System.IO.Path.Combine(Host.ResourcesDir, "Assets", path)))
                throw new Java.Lang.RuntimeException("Font asset not found " + path);
            return new Typeface { Source = path };
        }
        public override string ToString() => Source;
    }

    public class Bitmap : Java.Lang.Object
    {
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        public Config BitmapConfig { get; internal set; }
        // Where the pixels came from: a file, a resource, a stream or another bitmap drawn on it.
        public string Source { get; internal set; }

        /// <summary>
        /// Any width and height are taken, 0 or negative too, where Android throws
        /// IllegalArgumentException unless both are above 0.
        /// </summary>
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap { Width = width, Height = height, BitmapConfig = config, Source = "blank" };
        public override string ToString() => "Bitmap(" + Source + (Width > 0 ? " " + Width + "x" + Height : "") + ")";

        // Pixels are not kept, so a PNG holds its signature and header only: enough for BitmapFactory to read its size.
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            byte[] Be(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
            var header = new List<byte> { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' };
            header.AddRange(Be(Width)); header.AddRange(Be(Height));
            stream.Write(header.ToArray(), 0, header.Count);
            return true;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            readonly string _name;
            CompressFormat(string name) { _name = name; }
            public static readonly CompressFormat Png = new CompressFormat("PNG");
            public override string ToString() => _name;
        }

        public sealed class Config : Java.Lang.Object
        {
            readonly string _name;
            Config(string name) { _name = name; }
            public static readonly Config Argb8888 = new Config("ARGB_8888");
            public override string ToString() => _name;
        }
    }

    public static class BitmapFactory
    {
        // Pixels are not decoded; the size is read from a PNG, GIF or JPEG header when there is one.
        public static Bitmap DecodeStream(Stream stream)
        {
            if (stream == null) return null;
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            var bitmap = new Bitmap { Source = stream is FileStream fs ? fs.Name : "stream", BitmapConfig = Bitmap.Config.Argb8888 };
            // Data that is no known image still gives a bitmap sized 0 by 0, where Android's
            // decodeStream gives null.
            Measure(ms.ToArray(), bitmap);
            return bitmap;
        }

        /// <summary>
        /// Nothing is read, so the size stays 0 by 0 and an id with no resource still gives a
        /// bitmap, where Android gives null when nothing can be decoded.
        /// </summary>
        public static Bitmap DecodeResource(Resources res, int id) =>
            new Bitmap { Source = "@drawable/" + (Host.ResourceName(id)?.Item2 ?? id.ToString()), BitmapConfig = Bitmap.Config.Argb8888 };

        static void Measure(byte[] b, Bitmap bitmap)
        {
            int Be(int i, int n) { int v = 0; for (int k = 0; k < n; k++) v = v << 8 | b[i + k]; return v; }
            if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G') { bitmap.Width = Be(16, 4); bitmap.Height = Be(20, 4); }
            else if (b.Length >= 10 && b[0] == 'G' && b[1] == 'I' && b[2] == 'F') { bitmap.Width = b[6] | b[7] << 8; bitmap.Height = b[8] | b[9] << 8; }
            else if (b.Length >= 4 && b[0] == 0xFF && b[1] == 0xD8)
                for (int i = 2; i + 9 < b.Length && b[i] == 0xFF; i += 2 + Be(i + 2, 2))
                    if (b[i + 1] >= 0xC0 && b[i + 1] <= 0xCF && b[i + 1] != 0xC4 && b[i + 1] != 0xC8 && b[i + 1] != 0xCC) { bitmap.Height = Be(i + 5, 2); bitmap.Width = Be(i + 7, 2); return; }
        }
    }

    public class Matrix : Java.Lang.Object
    {
        public float ScaleX { get; private set; } = 1;
        public float ScaleY { get; private set; } = 1;
        public void SetScale(float sx, float sy) { ScaleX = sx; ScaleY = sy; }
    }

    public class Paint : Java.Lang.Object { public PaintFlags Flags { get; set; } }

    // Drawing only records on the target bitmap which bitmap was drawn on it.
    public class Canvas : Java.Lang.Object
    {
        readonly Bitmap _bitmap;
        public Canvas(Bitmap bitmap) { _bitmap = bitmap; }
        public void DrawBitmap(Bitmap bitmap, Matrix matrix, Paint paint) { if (_bitmap != null && bitmap != null) _bitmap.Source = bitmap.Source; }
    }

    public class Rect : Java.Lang.Object { public int Left, Top, Right, Bottom; }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object { }
}

namespace Android.Graphics.Drawables.Shapes
{
    public abstract class Shape : Java.Lang.Object { }
}
