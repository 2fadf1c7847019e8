// Stand-in for Gcm.Client (Xamarin's Google Cloud Messaging client): checks the app's manifest and receiver, registers
// this device (a registration id handed to the app's GcmServiceBase subclass off the UI thread) and lets the host
// deliver push messages to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Host;
using Android.OS;

namespace Gcm.Client
{
    public static class Constants
    {
        public const string INTENT_FROM_GCM_MESSAGE = "com.google.android.c2dm.intent.RECEIVE";
        public const string INTENT_FROM_GCM_REGISTRATION_CALLBACK = "com.google.android.c2dm.intent.REGISTRATION";
        public const string INTENT_FROM_GCM_LIBRARY_RETRY = "com.google.android.gcm.intent.RETRY";
        public const string PERMISSION_GCM_INTENTS = "com.google.android.c2dm.permission.SEND";
        public const string EXTRA_REGISTRATION_ID = "registration_id";
        public const string EXTRA_ERROR = "error";
    }

    public class Resource
    {
        public class String
        {
            public static int library_name;
        }
    }

    public abstract class GcmBroadcastReceiverBase<T> : BroadcastReceiver where T : IntentService
    {
        protected GcmBroadcastReceiverBase() { }

        // Hands the GCM intent to the app's service, which handles it on its worker thread.
        public override void OnReceive(Context context, Intent intent) => GcmServiceBase.RunIntentInService(intent, typeof(T));
    }

    public abstract class GcmServiceBase : IntentService
    {
        static readonly Dictionary<Type, GcmServiceBase> servicios = new Dictionary<Type, GcmServiceBase>();

        protected GcmServiceBase(params string[] senderIds) { SenderIds = senderIds; }

        public string[] SenderIds { get; }

        protected abstract void OnRegistered(Context context, string registrationId);
        protected abstract void OnUnRegistered(Context context, string registrationId);
        protected abstract void OnMessage(Context context, Intent intent);
        protected abstract void OnError(Context context, string errorId);
        protected virtual bool OnRecoverableError(Context context, string errorId) => true;

        /// <summary>
        /// Only messages and registration replies are handled in this stub. The library also
        /// handles unregistration replies (calling OnUnRegistered) and retries recoverable errors
        /// through OnRecoverableError.
        /// </summary>
        protected override void OnHandleIntent(Intent intent)
        {
            if (intent.Action == Constants.INTENT_FROM_GCM_MESSAGE)
                OnMessage(this, intent);
            else if (intent.Action == Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK)
            {
                string error = intent.GetStringExtra(Constants.EXTRA_ERROR);
                if (error != null) OnError(this, error);
                else OnRegistered(this, intent.GetStringExtra(Constants.EXTRA_REGISTRATION_ID));
            }
        }

        internal static void RunIntentInService(Intent intent, Type tipo)
        {
            Looper.Main.RunInBackground(() =>
            {
                GcmServiceBase s;
                lock (servicios)
                    if (!servicios.TryGetValue(tipo, out s)) servicios[tipo] = s = (GcmServiceBase)Activator.CreateInstance(tipo);
                s.HandleIntent(intent);
            });
        }
    }

    public static class GcmClient
    {
        static string registrationId;

        /// <summary>
        /// Does nothing in this stub, whereas the library's check throws when the device cannot use
        /// GCM.
        /// </summary>
        public static void CheckDevice(Context context) { }

        // The package's C2D_MESSAGE permission and a receiver of the GCM intents must be declared.
        public static void CheckManifest(Context context)
        {
            string paquete = context.PackageName;
            string permiso = paquete + ".permission.C2D_MESSAGE";
            var m = AppFiles.Manifest;
            if (!m.Elements("permission").Concat(m.Elements("uses-permission")).Any(e => (string)e.Attribute(AppFiles.AndroidNs + "name") == permiso))
                throw new InvalidOperationException("Application does not define permission " + permiso);
            if (Receptor(paquete) == null)
                throw new InvalidOperationException("No receiver allowed to receive " + Constants.PERMISSION_GCM_INTENTS + " for the intents " + Constants.INTENT_FROM_GCM_MESSAGE + " and " + Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK);
        }

        static Type Receptor(string paquete)
        {
            return AppFiles.App?.GetTypes().FirstOrDefault(t =>
            {
                if (t.IsAbstract || t.BaseType == null || !t.BaseType.IsGenericType || t.BaseType.GetGenericTypeDefinition() != typeof(GcmBroadcastReceiverBase<>)) return false;
                if (t.GetCustomAttribute<BroadcastReceiverAttribute>()?.Permission != Constants.PERMISSION_GCM_INTENTS) return false;
                var filtros = t.GetCustomAttributes<IntentFilterAttribute>()
                    .Where(f => f.Categories != null && f.Categories.Any(c => c == paquete || c == "@PACKAGE_NAME@"))
                    .SelectMany(f => f.Actions).ToList();
                return filtros.Contains(Constants.INTENT_FROM_GCM_MESSAGE) && filtros.Contains(Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK);
            });
        }

        // This device's registration id reaches the app's service through its receiver; from then on the host
        // can deliver push messages the same way.
        public static void Register(Context context, params string[] senderIds)
        {
            var tipo = Receptor(context.PackageName);
            if (tipo == null) return;
            var receptor = (BroadcastReceiver)Activator.CreateInstance(tipo);
            // The id is made up here and the sender ids are ignored. The library instead sends the
            // sender ids to Google's GCM service, which returns the id.
            registrationId ??= "APA91b" + Guid.NewGuid().ToString("N");
            var registro = new Intent(Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK);
            registro.PutExtra(Constants.EXTRA_REGISTRATION_ID, registrationId);
            // The registration comes back as a broadcast: on the UI thread, after the current UI work.
            Looper.Main.Post(() => receptor.OnReceive(context, registro));
            Device.PushHandler = extras =>
            {
                var mensaje = new Intent(Constants.INTENT_FROM_GCM_MESSAGE);
                foreach (var e in extras) mensaje.PutExtra(e.Key, e.Value);
                receptor.OnReceive(Device.AppContext, mensaje);
            };
        }

    }
}
