// Stand-in for Mono.Android (Android.Content, .Content.PM, .Content.Res, Android.OS.Bundle): contexts, intents,
// resources with the locale, assets, the package manager reading the app's manifest.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.OS;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";

        public virtual Context ApplicationContext => Device.AppContext;
        /// <summary>
        /// A new AssetManager is made on each call; its Open looks files up in the app's Assets
        /// folder on disk.
        /// </summary>
        public AssetManager Assets => new AssetManager();
        public PackageManager PackageManager => new PackageManager();
        public string PackageName => AppFiles.PackageName;
        public Resources Resources => Resources.App;

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>
        /// Only the three service names above give a manager here. Any other name gives null, even
        /// for services that Android provides.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case LayoutInflaterService: return new Android.Views.LayoutInflater(this);
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                case NotificationService: return new Android.App.NotificationManager();
            }
            return null;
        }

        public virtual void StartActivity(Intent intent) => Device.StartActivity(intent);

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
    }

    public class ContextWrapper : Context
    {
        /// <summary>
        /// This is always the shared application context, whatever the wrapper is used for. Android
        /// returns the context the wrapper was constructed or attached with.
        /// </summary>
        public Context BaseContext => Device.AppContext;
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    public interface IDialogInterface
    {
        void Dismiss();
        void Cancel();
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Permission { get; set; }
        public bool Enabled { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        Bundle extras;

        public Intent() { }
        /// <summary>
        /// The package context is ignored and only the class is kept. Android also uses the context
        /// for the component's package.
        /// </summary>
        public Intent(Context packageContext, Type type) { Component = type; }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

        // The activity class of an explicit intent; null for an implicit one.
        internal Type Component { get; }
        // For a chooser: the intent the user chooses an app for.
        internal Intent Target { get; private set; }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; private set; }
        public Bundle Extras => extras;

        public Intent SetType(string type) { Type = type; return this; }

        Intent Put(string name, object value)
        {
            (extras ??= new Bundle()).Items[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, bool value) => Put(name, value);
        public Intent PutExtra(string name, string[] value) => Put(name, value);

        // Equal for intent resolution: action, data, type and class; the extras don't count.
        public bool FilterEquals(Intent other) => other != null && Action == other.Action && Data?.ToString() == other.Data?.ToString()
            && Type == other.Type && Component == other.Component;

        public string GetStringExtra(string name) => extras?.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => extras != null && extras.Items.TryGetValue(name, out var v) && v is int i ? i : defaultValue;

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser).PutExtra(ExtraTitle, title);
            chooser.Target = target;
            return chooser;
        }

        public override string ToString()
        {
            var partes = new List<string>();
            if (Component != null) partes.Add("cmp=" + Component.Name);
            if (Action != null) partes.Add("act=" + Action);
            if (Data != null) partes.Add("dat=" + Data);
            if (Type != null) partes.Add("typ=" + Type);
            if (extras != null)
                foreach (var p in extras.Items)
                    partes.Add(p.Key + "=" + (p.Value is string[] a ? "[" + string.Join(", ", a) + "]" : p.Value));
            if (Target != null) partes.Add("target={" + Target + "}");
            return "Intent { " + string.Join(" ", partes) + " }";
        }
    }
}

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Items = new Dictionary<string, object>();

        public bool ContainsKey(string key) => Items.ContainsKey(key);

        public Java.Lang.Object Get(string key)
        {
            if (!Items.TryGetValue(key, out var v) || v == null) return null;
            return v as Java.Lang.Object ?? new Java.Lang.Object { Value = v };
        }

        public string GetString(string key) => Items.TryGetValue(key, out var v) ? v as string : null;
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple, SingleTop, SingleTask, SingleInstance }
    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
    [Flags] public enum PackageInfoFlags { Activities = 1, Configurations = 0x4000 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public int VersionCode { get; internal set; }
        public string VersionName { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }

        /// <summary>
        /// The flags are ignored. Only the package name and the manifest's version code and version
        /// name are filled, unlike Android, which also fills the parts the flags ask for. A version
        /// code that does not parse as an int gives 0.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != AppFiles.PackageName) throw new NameNotFoundException(packageName);
            var m = AppFiles.Manifest;
            int.TryParse((string)m.Attribute(AppFiles.AndroidNs + "versionCode"), out int code);
            return new PackageInfo { PackageName = packageName, VersionCode = code, VersionName = (string)m.Attribute(AppFiles.AndroidNs + "versionName") };
        }
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale { get; set; }
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources App = new Resources();

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }

        public Configuration Configuration { get; } = new Configuration();
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

        internal Java.Util.Locale Locale => Configuration.Locale ?? Java.Util.Locale.Default;

        /// <summary>
        /// Only a non-null locale is taken from the new configuration, and the metrics are ignored.
        /// Android applies the whole configuration and the display metrics.
        /// </summary>
        public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics metrics)
        {
            if (config?.Locale != null) Configuration.Locale = config.Locale;
        }

        public string GetString(int id)
        {
            string name = AppFiles.Name("String", id);
            return (name == null ? null : AppFiles.String(name, Locale)) ?? throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
        }
    }

    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName)
        {
            string path = AppFiles.File(Path.Combine("Assets", fileName));
            if (!File.Exists(path)) throw new Java.IO.FileNotFoundException(fileName);
            return File.OpenRead(path);
        }
    }
}
