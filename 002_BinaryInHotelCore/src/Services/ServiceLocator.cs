namespace Binary.InHotel.Core.Services
{
    using Azure;
    using IoC;
    using System;

    /// <summary>
    /// Proporciona funcionalidad para la inyección de dependencias.
    /// </summary>
    public sealed class ServiceLocator
    {
        /// <summary>
        /// Contiene el locator actualmente registrado.
        /// </summary>
        private static ServiceLocator currentLocator;

        /// <summary>
        /// Contiene el contenedor de dependencias.
        /// </summary>
        private IContainer diContainer;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ServiceLocator"/> con el contenedor
        /// para injección de dependencias indicado.
        /// </summary>
        /// <param name="diContainer">Contenedor de dependencias.</param>
        private ServiceLocator(IContainer diContainer)
        {
            if (diContainer == null)
            {
                throw new ArgumentNullException("diContainer", "diContainer is null.");
            }

            this.diContainer = diContainer;
        }

        /// <summary>
        /// Inicializa el locator a utilizar.
        /// </summary>
        /// <param name="diContainer">Contenedor a utilizar.</param>
        public static void Initialize(IContainer diContainer)
        {
            // Can succeed only once per process; a second call throws InvalidOperationException.
            SetDependencyInjectorContainer(diContainer);
        }

        /// <summary>
        /// Establece las injecciones de dependencias al contenedor indicado para que se use internamente en el servicio.
        /// </summary>
        /// <param name="diContainer">Contenedor de controladores de DI.</param>
        private static void SetDependencyInjectorContainer(IContainer diContainer)
        {
            if (diContainer == null)
            {
                throw new ArgumentNullException("diContainer", "diContainer is null.");
            }

            // The check and the assignment are not synchronised, so two threads initialising at
            // the same time could both pass.
            if (currentLocator != null)
            {
                throw new InvalidOperationException("Ya se ha registrado un contenedor injección de dependencias.");
            }

            currentLocator = new ServiceLocator(diContainer);
        }

        /// <summary>
        /// Devuelve el ServiceLocator registrado, o null si no se ha inicializado.
        /// </summary>
        /// <returns>El ServiceLocator actual.</returns>
        public static ServiceLocator GetServiceLocator()
        {
            return currentLocator;
        }

        /// <summary>
        /// Obtiene el controlador a utilizar para acceder al sistema de archivos.
        /// </summary>
        public IFileSystemService FileSystemService
        {
            get
            {
                // Each access resolves again, so whether the same instance comes back depends on
                // how the container registered the type.
                return this.diContainer.Resolve<IFileSystemService>();
            }
        }

        /// <summary>
        /// Devuelve el controlador de la configuración de la aplicación.
        /// </summary>
        public IConfigurationService ConfigurationService
        {
            get
            {
                // This resolves through the container, separately from
                // ConfigurationService.Instance, so which object is returned depends on the
                // registration.
                return diContainer.Resolve<IConfigurationService>();
            }
        }

        /// <summary>
        /// Obtiene el controlador a utilizar para la serialización en xml.
        /// </summary>
        public IXmlSerializationService XmlSerializerService
        {
            get
            {
                return this.diContainer.Resolve<IXmlSerializationService>();
            }
        }

        /// <summary>
        /// Obtiene el controlador a utilizar para accesos HTTP.
        /// </summary>
        public IHttpService HttpService
        {
            get
            {
                return this.diContainer.Resolve<IHttpService>();
            }
        }

        /// <summary>
        /// Obtiene el controlador a utilizar para el almacenaje en caché de objetos.
        /// </summary>
        public ICacheService CacheService
        {
            get
            {
                return this.diContainer.Resolve<ICacheService>();
            }
        }

        /// <summary>
        /// Obtiene el controlador del servicio de sincronización.
        /// </summary>
        public SynchronizationService SynchronizationService
        {
            get
            {
                return this.diContainer.Resolve<SynchronizationService>();
            }
        }

        /// <summary>
        /// Obtiene el controlador del servicio de descarga de archivos.
        /// </summary>
        public IImageDownloadService ImageDownloaderService
        {
            get
            {
                return this.diContainer.Resolve<IImageDownloadService>();
            }
        }

        /// <summary>
        /// Servicio almacenaje de errores.
        /// </summary>
        public ILoggingService LoggingService
        {
            get
            {
                return this.diContainer.Resolve<ILoggingService>();
            }
        }
        /// <summary>
        /// Servicio para gestionar las notificaciones.
        /// </summary>
        public INotificationsStoreService NotificationsStoreService 
        {
            get
            {
                return this.diContainer.Resolve<INotificationsStoreService>();
            }
        }

        public IPushClientService PushClient 
        {
            get 
            {
                return this.diContainer.Resolve<IPushClientService>();
            }
        }

        public INotificationService NotificationService
        {
            get 
            {
                return this.diContainer.Resolve<INotificationService>();
            }
        }

    }
}
