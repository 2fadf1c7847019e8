// Stand-in for Mono.Android (Android.App): activities with their lifecycle driven by the device stand-in, the action
// bar, options menus, dialogs held for the host, notifications and pending intents, services.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public string Theme { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
    }

    public class ActionBar : Java.Lang.Object
    {
        internal bool HomeAsUp;
        public string Title { get; set; }
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) { HomeAsUp = showHomeAsUp; }
        /// <summary>
        /// SetHomeButtonEnabled, SetIcon and SetLogo do nothing here, while on Android they change
        /// the action bar's home button and image.
        /// </summary>
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetIcon(int resId) { }
        public void SetLogo(int resId) { }
    }

    public class Activity : ContextThemeWrapper
    {
        internal enum Estado { Nuevo, Creado, Iniciado, Activo, Pausado, Parado, Destruido }

        LayoutInflater inflater;
        bool menuPendiente;
        internal Estado State;
        internal View ContentView;
        internal Menu OptionsMenu;
        internal bool NoTitle;

        public Activity() { }

        public Intent Intent { get; set; }
        public ActionBar ActionBar { get; } = new ActionBar();
        public LayoutInflater LayoutInflater => inflater ??= new LayoutInflater(this);
        public MenuInflater MenuInflater => new MenuInflater();
        public bool IsFinishing { get; internal set; }

        public override Java.Lang.Object GetSystemService(string name) => name == LayoutInflaterService ? LayoutInflater : base.GetSystemService(name);

        public void SetContentView(int layoutResID) => ContentView = LayoutInflater.Inflate(layoutResID, null);
        public void SetContentView(View view) => ContentView = view;

        public View FindViewById(int id) => ContentView?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public void Finish() => Device.Finish(this);

        /// <summary>
        /// Here this always returns true and may be called at any time. Android returns false for a
        /// feature it does not support and throws AndroidRuntimeException once content has been
        /// added.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId)
        {
            if (featureId == WindowFeatures.NoTitle) NoTitle = true;
            return true;
        }

        /// <summary>
        /// Transition animations are ignored here.
        /// </summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }

        public void RunOnUiThread(Action action)
        {
            if (Looper.Main.IsCurrent) action();
            else Looper.Main.Post(action);
        }

        // The menu is (re)built after the current UI work, as Android does.
        public void InvalidateOptionsMenu()
        {
            if (menuPendiente) return;
            menuPendiente = true;
            Looper.Main.Post(() =>
            {
                menuPendiente = false;
                if (State == Estado.Destruido) return;
                var menu = new Menu();
                OptionsMenu = DispatchCreateOptionsMenu(menu) && DispatchPrepareOptionsMenu(menu) ? menu : null;
            });
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
        public virtual void OnBackPressed() => Finish();

        internal virtual bool DispatchCreateOptionsMenu(IMenu menu) => OnCreateOptionsMenu(menu);
        internal virtual bool DispatchPrepareOptionsMenu(IMenu menu) => OnPrepareOptionsMenu(menu);
        internal virtual bool DispatchOptionsItemSelected(IMenuItem item) => OnOptionsItemSelected(item);

        // Lifecycle steps, called by the device stand-in on the UI thread.
        internal void PerformCreate()
        {
            AppFiles.From(GetType());
            State = Estado.Creado;
            // The saved state is always null here, so OnCreate never sees a restored bundle;
            // Android passes the saved Bundle when it recreates an activity.
            OnCreate(null);
        }

        internal void PerformPostCreate() => OnPostCreate(null);

        internal void PerformStart()
        {
            State = Estado.Iniciado;
            OnStart();
        }

        internal void PerformRestart()
        {
            OnRestart();
            PerformStart();
        }

        internal void PerformResume()
        {
            State = Estado.Activo;
            OnResume();
            OnPostResume();
            InvalidateOptionsMenu();
        }

        internal void PerformPause() { State = Estado.Pausado; OnPause(); }
        internal void PerformStop() { State = Estado.Parado; OnStop(); }
        internal void PerformDestroy() { State = Estado.Destruido; OnDestroy(); }
        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);
    }

    public abstract class Service : ContextWrapper
    {
    }

    public abstract class IntentService : Service
    {
        protected IntentService() { }
        protected IntentService(string name) { }

        protected abstract void OnHandleIntent(Intent intent);

        // Runs on the service's worker thread.
        internal void HandleIntent(Intent intent) => OnHandleIntent(intent);
    }

    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        public Dialog(Context context) { Context = context; }

        internal string TitleText;
        internal View ContentView;
        internal bool Cancelable = true;

        public Context Context { get; }

        public void SetTitle(string title) { TitleText = title; }
        public void SetTitle(int titleId) { TitleText = Context.GetString(titleId); }
        public void SetCancelable(bool flag) { Cancelable = flag; }
        public void SetContentView(View view) { ContentView = view; }
        public void SetContentView(int layoutResID) { ContentView = new LayoutInflater(Context).Inflate(layoutResID, null); }
        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById<T>(id);

        public void Show() => Device.ShowDialog(this);
        public void Dismiss() => Device.DismissDialog(this);
        /// <summary>
        /// Cancel only dismisses here; on Android, Cancel also runs the dialog's cancel listener
        /// before dismissing.
        /// </summary>
        public void Cancel() => Dismiss();
    }

    public class AlertDialog : Dialog
    {
        internal string MessageText;
        internal readonly Dictionary<int, (string texto, EventHandler<DialogClickEventArgs> handler)> Buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

        public AlertDialog(Context context) : base(context) { }

        public void SetMessage(string message) { MessageText = message; }
        public void SetView(View view) { ContentView = view; }
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => Buttons[-1] = (text, handler);

        // The host presses a button (-1 positive, -2 negative, -3 neutral): its handler runs and the dialog closes.
        internal void Press(int which)
        {
            var b = Buttons[which];
            b.handler?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertDialog dialogo;

            public Builder(Context context) { dialogo = new AlertDialog(context); }

            public Builder SetTitle(string title) { dialogo.SetTitle(title); return this; }
            public Builder SetMessage(string message) { dialogo.SetMessage(message); return this; }
            public Builder SetCancelable(bool cancelable) { dialogo.SetCancelable(cancelable); return this; }
            /// <summary>
            /// Both icon calls are ignored here, while Android shows the chosen icon beside the
            /// title.
            /// </summary>
            public Builder SetIconAttribute(int attrId) => this;
            public Builder SetIcon(int iconId) => this;
            public Builder SetView(View view) { dialogo.SetView(view); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialogo.Buttons[-1] = (text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialogo.Buttons[-2] = (text, handler); return this; }
            /// <summary>
            /// Create gives back the same dialog on every call, so calling Show or Create twice on
            /// one builder reuses that dialog; Android's builder makes a new dialog each time.
            /// </summary>
            public AlertDialog Create() => dialogo;

            public AlertDialog Show()
            {
                dialogo.Show();
                return dialogo;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { }

        public static ProgressDialog Show(Context context, string title, string message) => Show(context, title, message, false);

        /// <summary>
        /// indeterminate is ignored here, while Android's ProgressDialog.Show sets the dialog's
        /// indeterminate flag from it.
        /// </summary>
        public static ProgressDialog Show(Context context, string title, string message, bool indeterminate)
        {
            var d = new ProgressDialog(context);
            d.SetTitle(title);
            d.SetMessage(message);
            d.Show();
            return d;
        }
    }

    public enum PendingIntentFlags { OneShot = 0x40000000, UpdateCurrent = 0x8000000 }

    public class PendingIntent : Java.Lang.Object
    {
        internal Intent Intent;
        int codigo;
        bool unaVez;

        // As on Android, a pending intent not yet sent is given back for the same request code and an equal
        // intent (extras aside), with its old extras unless UpdateCurrent puts the new ones in; a one-shot
        // one is gone once sent.
        static readonly List<PendingIntent> pendientes = new List<PendingIntent>();

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            lock (pendientes)
            {
                var p = pendientes.Find(x => x.codigo == requestCode && x.Intent.FilterEquals(intent));
                if (p == null)
                    pendientes.Add(p = new PendingIntent { Intent = intent, codigo = requestCode, unaVez = (flags & PendingIntentFlags.OneShot) != 0 });
                else if ((flags & PendingIntentFlags.UpdateCurrent) != 0)
                    p.Intent = intent;
                return p;
            }
        }

        internal void Send()
        {
            if (unaVez) lock (pendientes) pendientes.Remove(this);
            Device.StartActivity(Intent);
        }
    }

    public class Notification : Java.Lang.Object
    {
        internal string Title, Text;
        internal int Icon;
        internal bool AutoCancel;
        internal PendingIntent ContentIntent;

        public class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();

            public Builder(Context context) { }

            public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetSmallIcon(int icon) { n.Icon = icon; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Notification Build() => n;
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        public void Notify(int id, Notification notification) => Device.Notify(id, notification);
        public void Cancel(int id) => Device.CancelNotification(id);
    }
}
