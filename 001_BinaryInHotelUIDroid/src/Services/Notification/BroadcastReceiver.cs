/*
 * Receives GCM message, registration-callback and retry intents and hands them to
 * PushHandlerService through the Gcm.Client base receiver. Senders must hold the GCM intents
 * permission.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Gcm.Client;
using Android.Util;

namespace Binary.InHotel.UI.Droid.Services.Notification
{
    [BroadcastReceiver(Permission = Gcm.Client.Constants.PERMISSION_GCM_INTENTS)]
    [IntentFilter(new[] { Gcm.Client.Constants.INTENT_FROM_GCM_MESSAGE }, Categories = new[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new string[] { Gcm.Client.Constants.INTENT_FROM_GCM_REGISTRATION_CALLBACK }, Categories = new string[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new string[] { Gcm.Client.Constants.INTENT_FROM_GCM_LIBRARY_RETRY }, Categories = new string[] { "@PACKAGE_NAME@" })]
    public class BroadcastReceiver : GcmBroadcastReceiverBase<PushHandlerService>
    {
        public const string Tag = "BroadcastReceiver-GCM";
        // The single sender id that the receiver registers under; it is the same constant the
        // handler service passes to its base.
        public static string[] SenderIds = { Constants.SenderID };
    }
}
