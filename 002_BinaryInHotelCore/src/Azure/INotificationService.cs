/*
 * Declares the contract for push-notification setup. It exposes a push client and a mobile service
 * client, registers a device id with optional templates, and updates tags asynchronously.
 */
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json.Linq;

namespace Binary.InHotel.Core.Azure
{
    public interface INotificationService
    {
        IPushClientService PushClient { get; }

        MobileServiceClient ServiceClient { get; }

        Task RegisterAsync(string registrationId);
        Task RegisterAsync(string registrationId, JObject templates);

        Task UpdateTagsAsync();
        Task UpdateTagsAsync(string[] tags);
    }
}
