/*
 * Handles GCM callbacks for the app. On registration it stores the id and registers it with the
 * notification service from the service locator. Each incoming message that has a "message" extra
 * gets a new Guid. The message is saved to the notifications store with that id, and a
 * notification titled with the hotel name opens Inicio with the id as an extra. Errors and
 * unregistration are only logged.
 */
using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;
using static Binary.InHotel.UI.Droid.Clases.Datos.DataBase;
using Gcm.Client;
using System;

namespace Binary.InHotel.UI.Droid.Services.Notification
{
    [Service(Exported = false)]
    public class PushHandlerService : GcmServiceBase
    {

        /// <summary>
        /// Set by OnRegistered before remote registration is attempted, so it holds the id even if
        /// that call fails.
        /// </summary>
        public static string RegistrationID { get; private set; }
        public PushHandlerService() : base(Constants.SenderID)
        {
            Log.Info(BroadcastReceiver.Tag, "PushHandlerService() constructor");
        }

        protected override async void OnRegistered(Context context, string registrationId)
        {
            var sl = Clases.ServiceLocatorHelper.TraerServiceLocator();
            var notifySrvc = sl.NotificationService;

            Log.Verbose(BroadcastReceiver.Tag, "GCM Registered: " + registrationId);
            RegistrationID = registrationId;
            await notifySrvc.RegisterAsync(registrationId);
        }

        protected override void OnMessage(Context context, Intent intent)
        {
            Log.Info(BroadcastReceiver.Tag, "GCM Message Received!");

            // Intents without a "message" extra are only logged and produce no notification or
            // stored record.
            if (intent.Extras.ContainsKey("message"))
            {
                string msg = intent.Extras.Get("message").ToString();
                NotificationManager notificationManager = GetSystemService(NotificationService) as NotificationManager;

                Intent i = new Intent(this, typeof(Inicio));

                // The same Guid goes into the intent extra and becomes the Id of the stored
                // message, which links the tap back to the saved record.
                Guid idNotificacion = System.Guid.NewGuid();
                i.PutExtra("NotificacionMensajeId", idNotificacion.ToString());

                // UpdateCurrent puts this id in a pending intent still held by an earlier, untapped
                // notification, which Android hands back for the same request code.
                PendingIntent pendingIntent = PendingIntent.GetActivity(this, 0, i, PendingIntentFlags.OneShot | PendingIntentFlags.UpdateCurrent);

                var hotelNombre = Hotel.HotelNombre();

                Android.App.Notification.Builder builder = new Android.App.Notification.Builder(context)
                     .SetAutoCancel(true)
                     .SetContentTitle(hotelNombre)
                     .SetContentText(msg)
                     .SetSmallIcon(Resource.Drawable.InHotelIconoNotificationPush)
                     .SetContentIntent(pendingIntent);

                var notification = builder.Build();

                AddNotification(idNotificacion, msg);
                // The fixed id 1 makes each new notification replace the previous one in the tray;
                // the store still keeps every message.
                notificationManager.Notify(1, notification);
            }
        }
        /// <summary>
        /// Null or empty messages are not stored. Each saved record gets the current local time and
        /// the currently selected language.
        /// </summary>
        private void AddNotification(Guid id, string message)
        {
            if (String.IsNullOrEmpty(message))
                return;

            var sl = Clases.ServiceLocatorHelper.TraerServiceLocator();
            var notifyStore = sl.NotificationsStoreService;
            var configuracion = sl.ConfigurationService;

            var notificationMessage = new Core.Services.NotificationMessage()
            {
                Id = id,
                Message = message,
                ReceptionDate = DateTime.Now,
                IdiomaId = configuracion.IdiomaSeleccionado
            };
            notifyStore.AddNotification(notificationMessage);
        }
        /// <summary>
        /// Builds and shows the dialog on MainActivity's UI thread; its single Ok button only
        /// dismisses it.
        /// </summary>
        protected void DialogNotify(string title, string message) {
            var activity = Activities.MainActivity.CurrentActivity;
            activity.RunOnUiThread(
                () => {
                    AlertDialog.Builder altbuilder = new AlertDialog.Builder(Activities.MainActivity.CurrentActivity);
                    var alertDialog = altbuilder.Create();
                    alertDialog.SetTitle(title);
                    alertDialog.SetButton("Ok", (s, ev) => {
                        alertDialog.Dismiss();
                    });
                    alertDialog.SetMessage(message);
                    alertDialog.Show();
                }
            );
        }
        protected override void OnError(Context context, string errorId)
        {
            Log.Error(BroadcastReceiver.Tag, "GCM Error: " + errorId);
        }

        protected override bool OnRecoverableError(Context context, string errorId)
        {
            Log.Warn(BroadcastReceiver.Tag, "Recoverable Error: " + errorId);

            // The base class decides whether GCM should retry.
            return base.OnRecoverableError(context, errorId);
        }

        protected override void OnUnRegistered(Context context, string registrationId)
        {
            Log.Verbose(BroadcastReceiver.Tag, "GCM Unregistered: " + registrationId);
        }
    }
}
