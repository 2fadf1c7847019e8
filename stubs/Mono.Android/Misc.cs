// Stand-in for Mono.Android (Android.Resource, .Graphics, .Net, .Text, .Util, .Webkit, .Runtime): platform resource
// ids, colours, bitmaps and drawables from files, network state, HTML to text, the log, a web view that loads nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Util;

namespace Android
{
    /// <summary>
    /// Imitates part of the Android platform: fixed resource ids, a colour struct, bitmap sizes
    /// read from PNG or JPEG headers with no pixel decoding, file drawables, network state taken
    /// from Device.NetworkOn, HTML flattened to plain text, a log passed to Device.AddLog, and a
    /// web view that only reports start and finish.
    /// </summary>
    public class Resource
    {
        public class Animation
        {
            public const int FadeIn = 17432576;
            public const int FadeOut = 17432577;
            public const int SlideInLeft = 17432578;
            public const int SlideOutRight = 17432579;
        }

        public class Attribute
        {
            public const int AlertDialogIcon = 16843605;
        }

        public class Drawable
        {
            public const int PresenceInvisible = 17301609;
            public const int PresenceOnline = 17301611;
        }

        public class Id
        {
            public const int Home = 16908332;
        }
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1 }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.Graphics
{
    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public class Typeface : Java.Lang.Object { }
    public class Paint : Java.Lang.Object { }

    public struct Color
    {
        public Color(int r, int g, int b) : this(r, g, b, 255) { }
        public Color(int r, int g, int b, int a) { R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a; }

        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        public static readonly Color Transparent = new Color(0, 0, 0, 0);
        public static readonly Color White = new Color(255, 255, 255);

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(red, green, blue, alpha);
        public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

        // #RRGGBB or #AARRGGBB.
        public static Color ParseColor(string colorString)
        {
            // Only the hex forms are accepted here, so a colour name such as "red" throws, whereas
            // Android's parseColor also accepts a set of names.
            string h = colorString?.TrimStart('#') ?? "";
            if (colorString == null || colorString[0] != '#' || (h.Length != 6 && h.Length != 8) || !uint.TryParse(h, NumberStyles.HexNumber, null, out uint v))
                throw new Java.Lang.IllegalArgumentException("Unknown color");
            if (h.Length == 6) v |= 0xff000000;
            return new Color((int)(v >> 16) & 255, (int)(v >> 8) & 255, (int)v & 255, (int)(v >> 24));
        }

        public int ToArgb() => A << 24 | R << 16 | G << 8 | B;
        public override string ToString() => "#" + ((uint)ToArgb()).ToString("X8");
    }

    public class Bitmap : Java.Lang.Object
    {
        internal string Source;
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        public bool HasAlpha { get; internal set; }

        // Pixels are not decoded: nothing is drawn here.
        public void GetPixels(int[] pixels, int offset, int stride, int x, int y, int width, int height)
        {
            // Every call throws in this stub, while Android copies the bitmap's ARGB pixels into
            // the array.
            throw new NotSupportedException("Bitmap pixels are not decoded by the stand-in.");
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        // Reads the size from a PNG or JPEG header; null when the data is not an image.
        public static Bitmap DecodeStream(Stream @is)
        {
            var ms = new MemoryStream();
            @is.CopyTo(ms);
            byte[] b = ms.ToArray();
            // GIF, WebP and BMP data give null in this stub, though Android decodes them.
            if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
                return new Bitmap { Width = Be(b, 16, 4), Height = Be(b, 20, 4), HasAlpha = b[25] == 4 || b[25] == 6, Source = (@is as FileStream)?.Name };
            for (int i = 2; b.Length > 3 && b[0] == 0xFF && b[1] == 0xD8 && i + 9 < b.Length;)
            {
                if (b[i] != 0xFF) break;
                byte m = b[i + 1];
                if (m >= 0xC0 && m <= 0xC3)
                    return new Bitmap { Height = Be(b, i + 5, 2), Width = Be(b, i + 7, 2), Source = (@is as FileStream)?.Name };
                i += 2 + Be(b, i + 2, 2);
            }
            return null;
        }

        static int Be(byte[] b, int o, int n)
        {
            int v = 0;
            for (int i = 0; i < n; i++) v = v << 8 | b[o + i];
            return v;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        internal string Path;

        /// <summary>
        /// Any existing file gives a drawable here, even one that is not an image, while Android
        /// returns null when the file cannot be decoded.
        /// </summary>
        public static Drawable CreateFromPath(string pathName) => File.Exists(pathName) ? new Drawable { Path = pathName } : null;

        public override string ToString() => "file " + System.IO.Path.GetFileName(Path);
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; Path = bitmap?.Source; }
        public Bitmap Bitmap { get; }
    }
}

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        // No active network while the host has turned the network off.
        public NetworkInfo ActiveNetworkInfo => Device.NetworkOn ? new NetworkInfo() : null;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        /// <summary>
        /// Both are fixed at true in this stub, whereas Android reports the network's real state.
        /// </summary>
        public bool IsAvailable => true;
        public bool IsConnected => true;
    }

    public class Uri : Java.Lang.Object
    {
        readonly string texto;
        Uri(string texto) { this.texto = texto; }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => texto;
    }
}

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence { }

    internal sealed class SpannedString : Java.Lang.Object, ISpanned
    {
        internal SpannedString(string text) { Value = text; }

        public Java.Lang.ICharSequence SubSequenceFormatted(int start, int end) => new SpannedString(ToString().Substring(start, end - start));
    }

    public class Html : Java.Lang.Object
    {
        // The text without markup: <br> is a line break, paragraphs and block ends a blank line.
        public static ISpanned FromHtml(string source)
        {
            string s = Regex.Replace(source ?? "", @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</?(p|div|h[1-6]|ul|ol)\b[^>]*>", "\n\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<li\b[^>]*>", "\n• ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]+>", "");
            s = Regex.Replace(s, @" *\n *", "\n");
            s = Regex.Replace(s, @"\n{3,}", "\n\n");
            return new SpannedString(System.Net.WebUtility.HtmlDecode(s).Trim('\n', ' '));
        }
    }
}

namespace Android.Util
{
    public interface IAttributeSet { }

    public class DisplayMetrics : Java.Lang.Object
    {
    }

    public static class Log
    {
        static int Escribir(char nivel, string tag, string msg)
        {
            Device.AddLog(nivel, tag, msg);
            // Always 0 in this stub, while Android's Log methods return the number of bytes
            // written.
            return 0;
        }

        public static int Verbose(string tag, string msg) => Escribir('V', tag, msg);
        public static int Debug(string tag, string msg) => Escribir('D', tag, msg);
        public static int Info(string tag, string msg) => Escribir('I', tag, msg);
        public static int Warn(string tag, string msg) => Escribir('W', tag, msg);
        public static int Error(string tag, string msg) => Escribir('E', tag, msg);
        public static int Wtf(string tag, string msg) => Escribir('F', tag, msg);
    }
}

namespace Android.Webkit
{
    public enum CacheModes { Default = -1, CacheElseNetwork = 1 }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public CacheModes CacheMode { get; set; }
        public void SetSupportZoom(bool support) { }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    // Draws nothing: it keeps the URL and tells its client the page started and finished. As on Android,
    // loading a page from a thread other than the UI thread throws.
    public class WebView : Android.Views.ViewGroup
    {
        WebViewClient cliente;

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }

        public void SetWebViewClient(WebViewClient client) { cliente = client; }

        public void LoadUrl(string url)
        {
            if (!Android.OS.Looper.Main.IsCurrent)
                throw new Java.Lang.RuntimeException("java.lang.Throwable: A WebView method was called on thread '" + System.Threading.Thread.CurrentThread.Name
                    + "'. All WebView methods must be called on the same thread.");
            Android.OS.Looper.Main.Post(() =>
            {
                Url = url;
                cliente?.OnPageStarted(this, url, null);
                cliente?.OnPageFinished(this, url);
            });
        }

        internal override string Describe() => Url != null ? "url " + Url : null;
    }
}
