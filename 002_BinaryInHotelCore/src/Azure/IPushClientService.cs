/*
 * Declares a push client that exposes an installation id and a default body template, and
 * registers or unregisters asynchronously.
 */
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Binary.InHotel.Core.Azure
{
    public interface IPushClientService
    {
        string InstallationId { get; }
        string DefaultBodyTemplate { get; }
        Task RegisterAsync(string registrationId);
        Task RegisterAsync(string registrationId, JObject templates);
        Task UnregisterAsync();
    }
}
