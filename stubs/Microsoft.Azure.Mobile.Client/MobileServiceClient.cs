// Stand-in for the Azure Mobile Apps client (Microsoft.WindowsAzure.MobileServices): the client, its REST
// calls against the backend ({url}/tables, /api, /push) and the push installation.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices
{
    public static class CurrentPlatform
    {
        public static void Init() { }
    }

    /// <summary>
    /// Carries only a message here, whereas the library's exception also exposes the failed Request
    /// and Response.
    /// </summary>
    public class MobileServiceInvalidOperationException : InvalidOperationException
    {
        public MobileServiceInvalidOperationException(string message) : base(message) { }
    }

    public class MobileServiceClient
    {
        private readonly HttpClient http;
        private readonly MobileServiceSyncContext syncContext;

        protected MobileServiceClient()
        {
            http = new HttpClient();
            syncContext = new MobileServiceSyncContext(this);
        }

        public MobileServiceClient(string mobileAppUri, params HttpMessageHandler[] handlers)
        {
            MobileAppUri = new Uri(mobileAppUri);
            http = CrearHttpClient(handlers);
            syncContext = new MobileServiceSyncContext(this);
        }

        public MobileServiceClient(Uri mobileAppUri, params HttpMessageHandler[] handlers)
            : this(mobileAppUri.ToString(), handlers) { }

        public Uri MobileAppUri { get; }

        public IMobileServiceSyncContext SyncContext => syncContext;

        internal MobileServiceSQLiteStore Store => syncContext.Store;

        public IMobileServiceSyncTable<T> GetSyncTable<T>() => new MobileServiceSyncTable<T>(this);

        public Task<JToken> InvokeApiAsync(string apiName, JToken body) => SendAsync(HttpMethod.Post, "api/" + apiName, body);

        // The handlers are chained in the order given; a last handler that is not a DelegatingHandler ends the chain.
        private static HttpClient CrearHttpClient(HttpMessageHandler[] handlers)
        {
            if (handlers == null || handlers.Length == 0)
                return new HttpClient();
            HttpMessageHandler inner = new HttpClientHandler();
            int ultimo = handlers.Length - 1;
            if (!(handlers[ultimo] is DelegatingHandler))
                inner = handlers[ultimo--];
            for (int i = ultimo; i >= 0; i--)
            {
                ((DelegatingHandler)handlers[i]).InnerHandler = inner;
                inner = handlers[i];
            }
            return new HttpClient(inner);
        }

        /// <summary>
        /// No ZUMO-API-VERSION or other client headers are added here; the library sends them with
        /// every request.
        /// </summary>
        internal async Task<JToken> SendAsync(HttpMethod method, string path, JToken body)
        {
            var url = MobileAppUri.ToString().TrimEnd('/') + "/" + path;
            using (var request = new HttpRequestMessage(method, url))
            {
                if (body != null)
                    request.Content = new StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/json");
                using (var response = await http.SendAsync(request).ConfigureAwait(false))
                {
                    var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        throw new MobileServiceInvalidOperationException(string.Format("{0} {1}: {2} ({3}) {4}", method, url, (int)response.StatusCode, response.StatusCode, text));
                    return string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text);
                }
            }
        }
    }

    public static class MobileServiceClientExtensions
    {
        public static Push GetPush(this MobileServiceClient client) => new Push(client);
    }

    public class Push
    {
        private static readonly object candado = new object();
        private readonly MobileServiceClient client;

        internal Push(MobileServiceClient client)
        {
            this.client = client;
        }

        // Made once per installation and kept in "installation_id" beside the store's database file.
        public string InstallationId
        {
            get
            {
                var store = client.Store;
                var carpeta = store != null ? Path.GetDirectoryName(Path.GetFullPath(store.FileName)) : Directory.GetCurrentDirectory();
                var fichero = Path.Combine(carpeta, "installation_id");
                lock (candado)
                {
                    if (!File.Exists(fichero))
                        File.WriteAllText(fichero, Guid.NewGuid().ToString());
                    return File.ReadAllText(fichero).Trim();
                }
            }
        }

        public Task RegisterAsync(string registrationId) => RegisterAsync(registrationId, null);

        public Task RegisterAsync(string registrationId, JObject templates)
        {
            var id = InstallationId;
            var installation = new JObject
            {
                ["installationId"] = id,
                ["platform"] = "gcm",
                ["pushChannel"] = registrationId,
                ["templates"] = templates ?? new JObject()
            };
            return client.SendAsync(HttpMethod.Put, "push/installations/" + Uri.EscapeDataString(id), installation);
        }

        public Task UnregisterAsync() => client.SendAsync(HttpMethod.Delete, "push/installations/" + Uri.EscapeDataString(InstallationId), null);
    }
}
