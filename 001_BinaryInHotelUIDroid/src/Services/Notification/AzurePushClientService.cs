/*
 * Wraps the Azure Mobile Services Push object taken from the current main activity's client. It
 * forwards registration, template registration and unregistration to that object. The constructor
 * throws if there is no activity, client or push object, so this service can only be created once
 * MainActivity holds a client.
 */
using Binary.InHotel.Core.Azure;
using Binary.InHotel.UI.Droid.Activities;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;

namespace Binary.InHotel.UI.Droid.Services.Notification
{
    class AzurePushClientService : IPushClientService
    {
        public Push PushClient { get; private set; }

        public string DefaultBodyTemplate { get; }

        public AzurePushClientService()
        {
            // Template that places the Azure messageParam value under data.message. GCM delivers
            // that field as the "message" extra, which PushHandlerService.OnMessage reads.
            DefaultBodyTemplate = "{\"data\":{\"message\":\"$(messageParam)\"}}";

            Push clientePush = MainActivity.CurrentActivity?.CurrentClient?.GetPush();
            if (clientePush != null)
                PushClient = clientePush;
            else
                throw new NullReferenceException("No ha sido posible obtener la instancia del servicio push de Azure.");
        }

        /// <summary>
        /// Read from the wrapped Push object on each access.
        /// </summary>
        public string InstallationId => PushClient.InstallationId;

        public async Task RegisterAsync(string registrationId)
        {
            await PushClient.RegisterAsync(registrationId);
        }

        public async Task RegisterAsync(string registrationId, JObject templates)
        {
            await PushClient.RegisterAsync(registrationId, templates);
        }

        public async Task UnregisterAsync()
        {
            await PushClient.UnregisterAsync();
        }
    }
}
