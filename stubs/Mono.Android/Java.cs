// Stand-in for Mono.Android (Java.Lang, Java.Util, Java.IO): the Java base object, exceptions and Locale.
using System;
using System.Globalization;

namespace Java.Lang
{
    public interface ICharSequence
    {
        ICharSequence SubSequenceFormatted(int start, int end);
    }

    public class Object : IDisposable
    {
        // The .NET value a converted string stands for (Java.Lang.String in the real binding).
        internal object Value;

        public static implicit operator Object(string value)
        {
            return value == null ? null : new Object { Value = value };
        }

        public override string ToString()
        {
            return Value != null ? Value.ToString() : base.ToString();
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Disposing releases nothing here. In Xamarin.Android, disposing a Java.Lang.Object
        /// releases its reference to the Java peer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception inner) : base(message, inner) { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public class RuntimeException : Exception
    {
        public RuntimeException(string message) : base(message) { }
    }

    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(string message) : base(message) { }
    }

    public class IllegalStateException : RuntimeException
    {
        public IllegalStateException(string message) : base(message) { }
    }
}

namespace Java.IO
{
    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }
}

namespace Java.Net
{
    internal static class Placeholder { }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        static Locale defaultLocale = FromCulture(CultureInfo.CurrentCulture);

        public Locale(string language) : this(language, "") { }

        public Locale(string language, string country)
        {
            Language = (language ?? "").ToLowerInvariant();
            Country = (country ?? "").ToUpperInvariant();
        }

        public string Language { get; }
        public string Country { get; }

        public static Locale Default
        {
            get { return defaultLocale; }
            set { defaultLocale = value; }
        }

        internal static Locale FromCulture(CultureInfo culture)
        {
            string[] partes = culture.Name.Split('-');
            return new Locale(partes[0].Length == 0 ? "en" : partes[0], partes.Length > 1 ? partes[1] : "");
        }

        public override string ToString()
        {
            return Country.Length == 0 ? Language : Language + "_" + Country;
        }
    }
}

// Namespaces the app imports without using anything from them.
namespace Android.Media { internal static class Placeholder { } }
namespace Android.Views.Animations { internal static class Placeholder { } }
