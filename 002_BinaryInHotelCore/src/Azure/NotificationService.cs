/*
 * Registers the device for push notifications and then sends the hotel and language tags to a
 * server API named by the push installation id. The constructor takes the push client and the
 * synchronization service's client from the service locator once, while the logging and
 * configuration services are looked up again on each call. The parameterless RegisterAsync builds
 * a default template and delegates to the overload, which registers first and only then updates
 * the tags. Failures are logged and not rethrown.
 */
using Binary.InHotel.Core.Services;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;

namespace Binary.InHotel.Core.Azure
{
    internal class NotificationService : INotificationService
    {
        private readonly IPushClientService _pushClient;
        private readonly MobileServiceClient _serviceClient;

        public NotificationService()
        {
            var serviceLocator = ServiceLocator.GetServiceLocator();

            _pushClient = serviceLocator.PushClient;
            _serviceClient = serviceLocator.SynchronizationService.Client;
        }

        public IPushClientService PushClient
        {
            get { return _pushClient; }
        }

        public MobileServiceClient ServiceClient
        {
            get { return _serviceClient; }
        }

        public async Task RegisterAsync(string registrationId)
        {
            // The template set maps the name "genericMessage" to a body taken from the push
            // client's DefaultBodyTemplate.
            var templates = new JObject {
                { "genericMessage", new JObject {
                    {"body", _pushClient.DefaultBodyTemplate}
                }
            }};

            await this.RegisterAsync(registrationId, templates);
        }

        public async Task RegisterAsync(string registrationId, JObject templates)
        {
            var serviceLocator = ServiceLocator.GetServiceLocator();
            var log = serviceLocator.LoggingService;
            var logTag = string.Format("{0}.{1}", "NotificationService", "RegisterAsync");

            // An exception from registration skips the tag update; either way it is logged by
            // message and swallowed, so the returned task completes normally.
            try
            {
                await PushClient.RegisterAsync(registrationId, templates);
                await UpdateTagsAsync();

                var logMsg = string.Format("Push Installation Id {0}", PushClient.InstallationId);
                log.Info(logTag, logMsg);

            }
            catch (Exception ex)
            {
                log.Error(logTag, ex.Message);
            }
        }

        public async Task UpdateTagsAsync()
        {
            var settingService = ServiceLocator.GetServiceLocator().ConfigurationService;
            // For example, hotel identifier 12 and selected language "es" give the tags "hotel_12"
            // and "idioma_es".
            var tags = new string[] {
                string.Format("hotel_{0}", settingService.IdentificadorHotel),
                string.Format("idioma_{0}", settingService.IdiomaSeleccionado)
            };

            await this.UpdateTagsAsync(tags);
        }

        public async Task UpdateTagsAsync(string[] tags)
        {
            var serviceLocator = ServiceLocator.GetServiceLocator();
            var log = serviceLocator.LoggingService;
            var logTag = string.Format("{0}.{1}", "NotificationService", "UpdateTagsAsync");

            try
            {
                // The route embeds the installation id as read at call time, so it reflects
                // whatever the push client holds after registration.
                var api = string.Format("updatetags/{0}", PushClient.InstallationId);
                // A null tags array is sent as an empty JSON array instead of failing.
                var tagsJsonArray = new JArray(tags ?? new string[0]);
                await ServiceClient.InvokeApiAsync(api, tagsJsonArray);

                log.Info(logTag, "Tags updated");
            }
            // Sacamos la primera excepción que sería la más interesante
            catch (AggregateException ex)
            {
                log.Error(logTag, ex.InnerException.Message);
            }
            catch (Exception ex)
            {
                log.Error(logTag, ex.Message);
            }
        }
    }
}
