/*
 * Constants for push registration and the notification hub connection: the GCM sender id, the
 * listen connection string, the hub name, and a key name for caching a notification message id.
 */
using System;

namespace Binary.InHotel.UI.Droid.Services.Notification
{
    static class Constants
    {
        public const string SenderID = "YOUR_GCM_SENDER_ID";   // Google Developer Console Project Number
        public const string ListenConnectionString = "Endpoint=sb://notificationhub-ns.example/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=YOUR_SHARED_ACCESS_KEY";
        public const string NotificationHubName = "inhotelservicehub";
        public const string NotificacionCacheId = "NotificacionMensajeId";
    }
}
