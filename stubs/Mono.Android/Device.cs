// Stand-in for the phone running the app (Android's activity manager, window manager, notification bar and logcat):
// the activity stack and its lifecycle, the shown dialogs, toasts, started external intents, posted notifications,
// the log and the network switch; and the internal API the phone host program (stubs/Phone) drives it with.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Host
{
    internal static class Device
    {
        sealed class ContextImpl : Context { }

        internal static readonly Context AppContext = new ContextImpl();
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();
        static readonly SortedDictionary<int, Notification> notificaciones = new SortedDictionary<int, Notification>();
        static readonly List<string> novedades = new List<string>();
        static bool enFondo;

        internal static bool NetworkOn { get; set; } = true;
        internal static TextWriter LogWriter { get; set; }
        internal static System.Exception Crashed { get; private set; }
        // Set by Gcm.Client once the app has registered: delivers a push message's extras to the app's service.
        internal static Action<IDictionary<string, string>> PushHandler { get; set; }

        internal static Activity Top => Stack.LastOrDefault();

        static void Nueva(string linea)
        {
            lock (novedades) novedades.Add(linea);
        }

        // ---- called by the stand-ins ----

        internal static void AddLog(char nivel, string tag, string msg)
        {
            LogWriter?.WriteLine(nivel + "/" + tag + ": " + msg);
            if (nivel == 'E' || nivel == 'F') Nueva("error: " + nivel + "/" + tag + ": " + msg);
        }

        internal static void Crash(System.Exception ex)
        {
            Crashed = ex;
            // This only stores the exception and writes the fatal log line; nothing here ends the
            // app. Android kills the app's process after an uncaught exception.
            Android.Util.Log.Error("AndroidRuntime", "FATAL EXCEPTION: main " + ex);
        }

        internal static void ShowToast(string text) => Nueva("toast: " + text);

        internal static void StartActivity(Intent intent)
        {
            if (intent.Component == null)
            {
                // No other app is installed: the intent is recorded as started.
                Nueva("intent: " + intent);
                return;
            }
            Looper.Main.Pedir(() => Launch(intent));
        }

        internal static void Finish(Activity activity)
        {
            activity.IsFinishing = true;
            Looper.Main.Pedir(() => Close(activity));
        }

        internal static void ShowDialog(Dialog d)
        {
            lock (Dialogs) if (!Dialogs.Contains(d)) Dialogs.Add(d);
        }

        internal static void DismissDialog(Dialog d)
        {
            lock (Dialogs) Dialogs.Remove(d);
        }

        internal static void Notify(int id, Notification n)
        {
            lock (notificaciones) { notificaciones[id] = n; GuardarBandeja(); }
            Nueva("notification #" + id + ": \"" + n.Title + "\" \"" + n.Text + "\"");
        }

        internal static void CancelNotification(int id)
        {
            lock (notificaciones) { notificaciones.Remove(id); GuardarBandeja(); }
        }

        // Posted notifications outlive the app's process, as in the notification bar: kept in the data folder.
        const string Bandeja = "phone-notifications.json";
        sealed record Guardada(int Id, string Title, string Text, bool AutoCancel, string Activity, Dictionary<string, string> Extras);

        static void GuardarBandeja() => File.WriteAllText(Bandeja, System.Text.Json.JsonSerializer.Serialize(notificaciones.Select(n =>
            new Guardada(n.Key, n.Value.Title, n.Value.Text, n.Value.AutoCancel, n.Value.ContentIntent.Intent.Component.FullName,
                n.Value.ContentIntent.Intent.Extras?.Items.ToDictionary(e => e.Key, e => (string)e.Value)))));

        static void CargarBandeja(Assembly app)
        {
            if (!File.Exists(Bandeja)) return;
            foreach (var g in System.Text.Json.JsonSerializer.Deserialize<List<Guardada>>(File.ReadAllText(Bandeja)))
            {
                var intent = new Intent(AppContext, app.GetType(g.Activity));
                foreach (var e in g.Extras ?? new Dictionary<string, string>()) intent.PutExtra(e.Key, e.Value);
                notificaciones[g.Id] = new Notification { Title = g.Title, Text = g.Text, AutoCancel = g.AutoCancel, ContentIntent = new PendingIntent { Intent = intent } };
            }
        }

        static ActivityAttribute Atributo(Type t) => t.GetCustomAttribute<ActivityAttribute>() ?? new ActivityAttribute();

        static void Launch(Intent intent)
        {
            enFondo = false;
            var top = Top;
            if (Atributo(intent.Component).LaunchMode == LaunchMode.SingleTask)
            {
                var existente = Stack.LastOrDefault(a => a.GetType() == intent.Component && !a.IsFinishing);
                if (existente != null)
                {
                    var encima = Stack.Skip(Stack.IndexOf(existente) + 1).Reverse().ToList();
                    if (top != existente && top.State == Activity.Estado.Activo) top.PerformPause();
                    existente.PerformNewIntent(intent);
                    if (existente.State != Activity.Estado.Activo)
                    {
                        if (existente.State == Activity.Estado.Parado) existente.PerformRestart();
                        existente.PerformResume();
                    }
                    foreach (var a in encima) Destruir(a);
                    return;
                }
            }
            var nueva = (Activity)Activator.CreateInstance(intent.Component);
            nueva.Intent = intent;
            if (top != null && top.State == Activity.Estado.Activo) top.PerformPause();
            Stack.Add(nueva);
            nueva.PerformCreate();
            if (!nueva.IsFinishing)
            {
                nueva.PerformStart();
                nueva.PerformPostCreate();
                nueva.PerformResume();
            }
            if (top != null && !top.IsFinishing)
            {
                if (top.State == Activity.Estado.Pausado) top.PerformStop();
                if (Atributo(top.GetType()).NoHistory) Destruir(top);
            }
        }

        static void Destruir(Activity a)
        {
            if (a.State == Activity.Estado.Destruido) return;
            a.IsFinishing = true;
            if (a.State == Activity.Estado.Activo) a.PerformPause();
            if (a.State == Activity.Estado.Iniciado || a.State == Activity.Estado.Pausado) a.PerformStop();
            Stack.Remove(a);
            a.PerformDestroy();
            // Dialogs still owned by the destroyed activity are dropped without any message.
            // Android logs a leaked-window error for them.
            lock (Dialogs) Dialogs.RemoveAll(d => Duenio(d) == a);
        }

        static void Close(Activity a)
        {
            if (a.State == Activity.Estado.Destruido) return;
            if (a.State == Activity.Estado.Activo) a.PerformPause();
            Stack.Remove(a);
            var n = Top;
            if (n != null && !enFondo && n.State != Activity.Estado.Activo)
            {
                if (n.State == Activity.Estado.Parado) n.PerformRestart();
                n.PerformResume();
            }
            Stack.Add(a);
            Destruir(a);
        }

        static Activity Duenio(Dialog d) => d.Context as Activity;

        // ---- the host API (stubs/Phone), each call returning when the app is idle ----

        internal static void SetLocale(string culture)
        {
            // Only the cultures and the resource locale change here: no activity is recreated and
            // no configuration change is delivered. Android by default restarts the running
            // activities when the language changes.
            var c = new CultureInfo(culture);
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = c;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = c;
            Java.Util.Locale.Default = Java.Util.Locale.FromCulture(c);
            Resources.App.Configuration.Locale = Java.Util.Locale.Default;
        }

        // Starts the activity marked MainLauncher, as the launcher does; or, with a notification index, the app
        // starts from a tap on that posted notification.
        internal static void Launch(Assembly app, string notificacion = null)
        {
            AppFiles.App = app;
            CargarBandeja(app);
            if (notificacion != null)
            {
                TapNotification(int.Parse(notificacion));
                return;
            }
            var launcher = app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && Atributo(t).MainLauncher)
                ?? throw new InvalidOperationException("No activity with MainLauncher = true in " + app.GetName().Name);
            StartActivity(new Intent(AppContext, launcher) { Action = Intent.ActionMain });
            WaitIdle();
        }

        internal static bool WaitIdle(int timeoutMs = 120000) => Looper.Main.WaitIdle(timeoutMs);

        // Runs a host action on the UI thread, then waits until the app is idle.
        internal static void Run(Action action)
        {
            Looper.Main.Send(_ => action(), null);
            WaitIdle();
        }

        internal static bool AppClosed => Looper.Main.Send(() => Stack.Count == 0);

        static Dialog DialogoVisible()
        {
            lock (Dialogs) return Dialogs.LastOrDefault(d => Duenio(d) == null || Duenio(d) == Top);
        }

        static IEnumerable<View> Visibles(View v)
        {
            if (v == null || v.Visibility != ViewStates.Visible) yield break;
            yield return v;
            foreach (var h in v.ShownChildren)
                foreach (var x in Visibles(h)) yield return x;
        }

        static string IdName(View v) => v.IdName ?? (v.Id != -1 ? AppFiles.Name("Id", v.Id) : null);

        internal static View FindView(string idName, int nth = 0)
        {
            var raices = new[] { DialogoVisible()?.ContentView, Top?.ContentView };
            return raices.SelectMany(Visibles).Where(v => IdName(v) == idName).Skip(nth).FirstOrDefault()
                ?? throw new ArgumentException("No visible view with id " + idName);
        }

        static T Vista<T>(string idName) where T : View
        {
            var v = FindView(idName);
            if (v is AdapterView av) av.Refresh();
            return v as T ?? throw new ArgumentException(idName + " is a " + v.GetType().Name + ", not a " + typeof(T).Name);
        }

        internal static void Tap(string idName, int nth = 0) => Run(() => FindView(idName, nth).PerformClick());
        internal static void ClickItem(string idName, int position) => Run(() =>
        {
            var av = Vista<AdapterView>(idName);
            if (av is AbsSpinner) av.Select(position);
            av.PerformItemClick(position);
        });
        internal static void SelectItem(string idName, int position) => Run(() => Vista<AdapterView>(idName).Select(position));
        internal static void ClickGroup(string idName, int group) => Run(() => Vista<ExpandableListView>(idName).PerformGroupClick(group));
        internal static void ClickChild(string idName, int group, int child) => Run(() => Vista<ExpandableListView>(idName).PerformChildClick(group, child));
        internal static void TypeText(string idName, string text) => Run(() => Vista<TextView>(idName).Text = text);
        internal static void SetRating(string idName, float rating) => Run(() => Vista<RatingBar>(idName).Rating = rating);

        // "home" is the action bar's home button (android.R.id.home).
        internal static void ChooseMenuItem(string idName) => Run(() =>
        {
            IMenuItem item = idName == "home"
                ? new Android.Views.MenuItem { ItemId = Android.Resource.Id.Home, IdName = "home" }
                : Top?.OptionsMenu?.Items.FirstOrDefault(i => i.IsVisible && i.IdName == idName) ?? throw new ArgumentException("No visible menu item " + idName);
            Top.DispatchOptionsItemSelected(item);
        });

        internal static void Drawer(bool open) => Run(() =>
        {
            if (!Visibles(Top?.ContentView).Any(v => v.HostDrawer(open))) throw new ArgumentException("No drawer on this screen");
        });

        // which: positive, negative, neutral, or the button's text.
        internal static void PressDialogButton(string which) => Run(() =>
        {
            var d = DialogoVisible() as AlertDialog ?? throw new ArgumentException("No dialog with buttons is showing");
            int boton = which == "positive" ? -1 : which == "negative" ? -2 : which == "neutral" ? -3
                : d.Buttons.Where(b => string.Equals(b.Value.texto, which, StringComparison.OrdinalIgnoreCase)).Select(b => b.Key).DefaultIfEmpty(0).First();
            if (!d.Buttons.ContainsKey(boton)) throw new ArgumentException("The dialog has no button " + which);
            d.Press(boton);
        });

        internal static void Back() => Run(() =>
        {
            var d = DialogoVisible();
            if (d != null) { if (d.Cancelable) d.Cancel(); }
            else Top?.OnBackPressed();
        });

        internal static void ToBackground() => Run(() =>
        {
            var t = Top;
            if (t == null || enFondo) return;
            enFondo = true;
            if (t.State == Activity.Estado.Activo) t.PerformPause();
            t.PerformStop();
        });

        internal static void ToForeground() => Run(() =>
        {
            var t = Top;
            if (t == null || !enFondo) return;
            enFondo = false;
            t.PerformRestart();
            t.PerformResume();
        });

        internal static void SetNetwork(bool on) => NetworkOn = on;

        internal static bool DeliverPush(IDictionary<string, string> extras)
        {
            var h = PushHandler;
            if (h == null) return false;
            h(extras);
            WaitIdle();
            return true;
        }

        // index: the position among the posted notifications (by id).
        internal static void TapNotification(int index) => Run(() =>
        {
            KeyValuePair<int, Notification> n;
            lock (notificaciones) n = notificaciones.Skip(index).FirstOrDefault();
            if (n.Value == null) throw new ArgumentException("No notification " + index);
            if (n.Value.AutoCancel) CancelNotification(n.Key);
            n.Value.ContentIntent?.Send();
        });

        // What is new since the last call: toasts, external intents, notifications, log errors.
        internal static List<string> TakeNews()
        {
            lock (novedades)
            {
                var r = novedades.ToList();
                novedades.Clear();
                return r;
            }
        }

        // The screen as text: activity and title, menu items, visible views, the dialog, and the news.
        internal static string Screen() => Looper.Main.Send(() =>
        {
            var sb = new StringBuilder();
            var t = Top;
            if (t == null) sb.AppendLine("(app closed)");
            else if (enFondo) sb.AppendLine("(app in background: " + t.GetType().Name + ")");
            else
            {
                sb.AppendLine("activity: " + t.GetType().Name + (t.NoTitle ? "" : "  title: \"" + t.ActionBar.Title + "\""));
                var items = t.OptionsMenu?.Items.Where(i => i.IsVisible).ToList();
                if (items != null && items.Count > 0)
                    sb.AppendLine("menu: " + string.Join(" | ", items.Select(i => i.IdName + " \"" + i.Title + "\"" + (i.Icon != 0 ? " @drawable/" + AppFiles.Name("Drawable", i.Icon) : ""))));
                Escribir(sb, t.ContentView, 1, null);
                var d = DialogoVisible();
                if (d != null)
                {
                    var ad = d as AlertDialog;
                    sb.AppendLine("dialog: " + (d is ProgressDialog ? "(progress) " : "") + "\"" + d.TitleText + "\"" + (ad?.MessageText != null ? " \"" + ad.MessageText + "\"" : ""));
                    if (ad != null)
                        foreach (var b in ad.Buttons)
                            sb.AppendLine("  button " + (b.Key == -1 ? "positive" : b.Key == -2 ? "negative" : "neutral") + " \"" + b.Value.texto + "\"");
                    Escribir(sb, d.ContentView, 2, null);
                }
            }
            foreach (var n in TakeNews()) sb.AppendLine(n);
            return sb.ToString();
        });

        static void Escribir(StringBuilder sb, View v, int nivel, string etiqueta)
        {
            if (v == null || v.Visibility != ViewStates.Visible) return;
            string id = IdName(v), que = v.Describe();
            if (v.BackgroundColor != null) que = (que + " background " + v.BackgroundColor).TrimStart();
            bool linea = id != null || que != null || etiqueta != null || v is AdapterView;
            if (linea)
                sb.Append(' ', nivel * 2).Append(etiqueta != null ? etiqueta + " " : "").Append(v.Element ?? v.GetType().Name)
                  .Append(id != null ? " #" + id : "").AppendLine(que != null ? " " + que : "");
            int i = 0;
            foreach (var h in v.ShownChildren)
                Escribir(sb, h, linea ? nivel + 1 : nivel, v is AdapterView av ? av.ItemLabel(i++) : null);
        }
    }
}
