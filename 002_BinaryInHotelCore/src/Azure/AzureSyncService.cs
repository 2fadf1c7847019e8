using Microsoft.WindowsAzure.MobileServices;
using System;
using System.Net.Http;

namespace Binary.InHotel.Core.Azure
{
    /// <summary>
    /// Thin subclass of MobileServiceClient that only forwards each constructor to the base, adding
    /// no behaviour.
    /// </summary>
    public class AzureSyncService : MobileServiceClient
    {
        /// <summary>
        /// Initializes a new instance of the AzureSyncService class.
        /// </summary>
        /// <param name="applicationUrl">
        /// URL of the application.
        /// </param>
        public AzureSyncService(string applicationUrl)
            : base(applicationUrl) { }

        /// <summary>
        /// Initializes a new instance of the AzureSyncService class with an application URL.
        /// </summary>
        /// <param name="applicationUri">
        /// URL of the application.
        /// </param>
        public AzureSyncService(Uri applicationUri)
            : base(applicationUri) { }

        /// <summary>
        /// Initializes a new instance of the AzureSyncService class with an application URL.
        /// </summary>
        /// <param name="applicationUrl">
        /// URL of the application.
        /// </param>
        /// <param name="handlers">
        /// Delegating handlers used to build the request pipeline. May be null.
        /// </param>
        public AzureSyncService(string applicationUrl, params HttpMessageHandler[] handlers)
            : base(applicationUrl, handlers) { }

        /// <summary>
        /// Initializes a new instance of the AzureSyncService class with an application URL.
        /// </summary>
        /// <param name="applicationUri">
        /// URL of the application.
        /// </param>
        /// <param name="handlers">
        /// Delegating handlers used to build the request pipeline. May be null.
        /// </param>
        public AzureSyncService(Uri applicationUri, params HttpMessageHandler[] handlers)
            : base(applicationUri, handlers) { }

        /// <summary>
        /// Initializes a new instance of the AzureSyncService class.
        /// </summary>
        protected AzureSyncService() { }
    }
}
