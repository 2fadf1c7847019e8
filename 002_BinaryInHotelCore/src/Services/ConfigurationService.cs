namespace Binary.InHotel.Core.Services
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Propociona funcionalidad para el almacenaje de la configuración de la aplicación.
    /// </summary>
    public class ConfigurationService : IConfigurationService
    {
        /// <summary>
        /// Obtiene o asigna la ruta del archivo de configuración.
        /// </summary>
        public static string FilePath
        {
            get
            {
                return configurationFilePath;
            }

            set
            {
                // Changing FilePath after the first Instance access does not reload the cached
                // singleton. Later saves write the already-loaded values to the new path.
                configurationFilePath = value;
            }
        }

        /// <summary>
        /// Obtiene la ruta del archivo de configuración.
        /// </summary>
        [XmlIgnore]
        public string ConfigurationFilePath 
        {
            get
            {
                return ConfigurationService.configurationFilePath;
            }
        }

        /// <summary>
        /// Static initialisers run in textual order and all depend on this field, so
        /// ServiceLocator.Initialize must have been called before this type is first touched.
        /// Otherwise type initialisation fails with a TypeInitializationException.
        /// </summary>
        private static readonly IFileSystemService fileSystemHelper = ServiceLocator.GetServiceLocator().FileSystemService;

        /// <summary>
        /// Contiene la instancia única de la configuración, cargada al primer acceso.
        /// </summary>
        private static readonly Lazy<ConfigurationService> uniqueInstance = new Lazy<ConfigurationService>(() => CargarConfiguracion(), false);

        /// <summary>
        /// Contiene el directorio de trabajo por defecto de la aplicación.
        /// </summary>
        private static readonly string currentDirectory = fileSystemHelper.GetCurrentDirectory();

        /// <summary>
        /// Almacena la ruta de la base de datos de la aplicación.
        /// </summary>
        private static readonly string _defaultDatabasePath = fileSystemHelper.CombinePath(currentDirectory, "InHotelApp.db");

        /// <summary>
        /// Almacena el path donde se guardan las imágenes.
        /// </summary>
        private static readonly string _defaultImagesPath = fileSystemHelper.CombinePath(currentDirectory, "Images");

        /// <summary>
        /// Almacena el path del archivo donde se guardan las notificaciones.
        /// </summary>
        private static readonly string _defaultNotificationsPath = fileSystemHelper.CombinePath(currentDirectory, "notifications.xml");

        /// <summary>
        /// Contiene la ruta del documento de configuración.
        /// </summary>
        private static string configurationFilePath = fileSystemHelper.CombinePath(currentDirectory, "configuration.xml");

        /// <summary>
        /// Contiene el idioma, en formato ISO 639, seleccionado por el usuario. Ejemplo "es-Es".
        /// Vacío hasta la primera elección: entonces la aplicación usa el idioma del dispositivo.
        /// </summary>
        private string idiomaSeleccionado = string.Empty;

        /// <summary>
        /// Contiene la fecha y hora del último login sincronizado correctamente.
        /// </summary>
        private DateTime horaUltimoLogin = new DateTime(1900, 01, 01);

        /// <summary>
        /// Contiene la fecha y hora de la última sincronización correcta.
        /// </summary>
        private DateTime horaUltimaSincronizacion = new DateTime(1900, 01, 01);

        /// <summary>
        /// Es true si es la primera vez que se ejecuta esta app.
        /// </summary>
        private bool esNuevaInstalacion = true;

        /// <summary>
        /// Contiene la fecha y hora de la última sincronización correcta de los datos meteorológicos.
        /// </summary>
        private DateTime horaUltimaSincronizacionMeteorologica = new DateTime(1900, 01, 01);

        /// <summary>
        /// Contiene el identificador del dispositivo asignado al generar la configuración en el dispositivo.
        /// </summary>
        private string identificadorDispositivo = null;

        /// <summary>
        /// Contiene el identificador del hotel.
        /// </summary>
        private string identificadorHotel;

        /// <summary>
        /// Inicializa una nueva instancia de la clase <see cref="ConfigurationService"/>
        /// </summary>
        private ConfigurationService()
        {
            // Nada que hacer aquí.
        }

        /// <summary>
        /// Obtiene la ruta donde se encuentra la base de datos.
        /// </summary>
        [XmlIgnore]
        public string DatabasePath
        {
            get
            {
                return _defaultDatabasePath;
            }
        }

        /// <summary>
        /// Obtiene la ruta del directorio donde se guardan las imágenes.
        /// </summary>
        [XmlIgnore]
        public string ImagesPath
        {
            get
            {
                return _defaultImagesPath;
            }
        }

        /// <summary>
        /// Obtiene o asigna la hora de la última validación correcta de usuario en el servidor.
        /// </summary>
        public DateTime HoraUltimoLogin 
        {
            get
            {
                return this.horaUltimoLogin;
            }

            set
            {
                // Dates before 1900 are clamped; for example, DateTime.MinValue from an empty or
                // reset value is stored as 1900-01-01.
                this.horaUltimoLogin = NormalizaFecha(value);
            }
        }

        /// <summary>
        /// Obtiene o asigna la última vez que se realizó la sincronización. Si nunca ha habido lugar a sincronización, contendrá la fecha 1/1/1900.
        /// </summary>
        public DateTime HoraUltimaSincronizacion
        {
            get
            {
                return this.horaUltimaSincronizacion;
            }

            set
            {
                this.horaUltimaSincronizacion = NormalizaFecha(value);
            }
        }

        /// <summary>
        /// Obtiene o asigna el usuario.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Obtiene o asigna la contraseña del usuario. Solo se guarda en memoria, nunca en el archivo de configuración.
        /// </summary>
        [XmlIgnore]
        public string UserPassword { get; set; }

        /// <summary>
        /// Obtiene o asigna el valor del campo UsuarioLogueado.
        /// </summary>
        public bool UsuarioLogueado { get; set; }

        /// <summary>
        /// Obtiene o asigna la versión actual de la aplicación.
        /// </summary>
        public string VersionAplicacion { get; set; }

        /// <summary>
        /// Obtiene o asigna un valor que indica si es la primera vez que se ejecuta esta app.
        /// </summary>
        public bool EsNuevaInstalacion
        {
            get
            {
                return this.esNuevaInstalacion;
            }

            set
            {
                this.esNuevaInstalacion = value;
            }
        }

        /// <summary>
        /// Obtiene o asigna el formato en que se mostrarán las temperaturas en la aplicación.
        /// </summary>
        public FormatoTemperatura FormatoTemperatura { get; set; }

        /// <summary>
        /// Obtiene o asigna el idioma en formato ISO 639, seleccionado por el usuario.
        /// </summary>
        public string IdiomaSeleccionado 
        {
            get
            {
                return this.idiomaSeleccionado;
            }

            set
            {
                this.idiomaSeleccionado = value;
            }
        }

        /// <summary>
        /// Obtiene o asigna la fecha y hora de la última sincronización correcta realizada de los datos meteorológicos.
        /// </summary>
        public DateTime HoraUltimaSincronizacionMeteorologica 
        {
            get
            {
                return this.horaUltimaSincronizacionMeteorologica;
            }

            set
            {
                this.horaUltimaSincronizacionMeteorologica = NormalizaFecha(value);
            }
        }

        /// <summary>
        /// Obtiene o asigna el identificador del dispositivo asignado al generar la configuración en el dispositivo.
        /// </summary>
        public string IdentificadorDispositivo 
        {
            get
            {
                if (string.IsNullOrWhiteSpace(this.identificadorDispositivo))
                {
                    // The 32-digit "N" form minus its first 10 characters leaves a 22-character
                    // identifier. It is generated lazily and kept only in memory until
                    // GuardarConfiguracion is called.
                    this.identificadorDispositivo = Guid.NewGuid().ToString("N").Substring(10);
                }

                return this.identificadorDispositivo;
            }

            set
            {
                this.identificadorDispositivo = value;
            }
        }

        /// <summary>
        /// Obtiene o asigna el identificador del hotel.
        /// </summary>
        public string IdentificadorHotel 
        {
            get
            {
                return this.identificadorHotel;
            }

            set
            {
                this.identificadorHotel = value;
            }
        }

        /// <summary>
        /// Obtiene la ruta del archivo con las notificaciones.
        /// </summary>
        public string NotificationsPath 
        {
            get
            {
                return _defaultNotificationsPath;
            }
        }

        /// <summary>
        /// Contiene el cuerpo por defecto de la plantilla de notificaciones.
        /// </summary>
        private string _defaultNotificationTemplateBody;

        /// <summary>
        /// Obtiene o asigna el cuerpo por defecto de la plantilla de notificaciones.
        /// </summary>
        public string DefaultNotificationTemplateBody 
        {
            get
            {
                return this._defaultNotificationTemplateBody;
            }
            set
            {
                this._defaultNotificationTemplateBody = value;
            }
        }

        /// <summary>
        /// Crea una instancia del singleton de <see cref="ConfigurationService"/> basada en el
        /// <see cref="ConfigurationService.FilePath"/> y la devuelve.
        /// </summary>
        public static ConfigurationService Instance
        {
            get
            {
                return uniqueInstance.Value;
            }
        }

        /// <summary>
        /// Normaliza la fecha indicada, de forma que si es anterior al año 1900 se convierte en 01/01/1900.
        /// </summary>
        /// <param name="fecha">Fecha a normalizar.</param>
        /// <returns>Fecha normalizada.</returns>
        private DateTime NormalizaFecha(DateTime fecha)
        {
            // 1900-01-01 is the same default the date fields start with, so "never" and "before
            // 1900" read identically.
            DateTime limiteInferior = new DateTime(1900, 01, 01);

            if (fecha < limiteInferior)
            {
                return limiteInferior;
            }

            return fecha;
        }

        /// <summary>
        /// Lee el archivo de configuración y asigna los valores en ese archivo a un objeto <see cref="ConfigurationService"/>.
        /// Obtiene la ruta del archivo de configuración de <see cref="ConfigurationService.FilePath"/>.
        /// </summary>
        /// <returns>Objeto configurado.</returns>
        private static ConfigurationService CargarConfiguracion()
        {
            // GetServiceLocator returns null until Initialize has been called, so this check
            // reports that case explicitly.
            ServiceLocator serviceLocator = ServiceLocator.GetServiceLocator();
            if (serviceLocator == null)
            {
                throw new NullReferenceException("No se ha asignado el ServiceLocator.");
            }

            ConfigurationService configuracion;
            IFileSystemService fileService = serviceLocator.FileSystemService;
            IXmlSerializationService xmlService = serviceLocator.XmlSerializerService;
            if (fileService.FileExists(configurationFilePath))
            {
                // XmlSerializer fills public read/write properties, so setters run on load and
                // dates below 1900 are clamped again. XmlIgnore members are recomputed from the
                // static paths instead, and UserPassword, never written, stays null (an older file's
                // UserPassword element is skipped).
                configuracion = xmlService.DeserializeXml<ConfigurationService>(configurationFilePath);
            }
            else
            {
                configuracion = new ConfigurationService();
                // On first run a default configuration file is written immediately, so later loads
                // take the deserialise branch.
                configuracion.GuardarConfiguracion();
            }

            return configuracion;
        }

        /// <summary>
        /// Guarda la configuración indicada en el archivo especificado por <see cref="ConfigurationService.FilePath"/>.
        /// </summary>
        public void GuardarConfiguracion()
        {
            GuardarConfiguracion(this);
        }
        
        /// <summary>
        /// Guarda la configuración indicada en el archivo especificado por <see cref="ConfigurationService.FilePath"/>.
        /// </summary>
        /// <param name="configuracionGuardar">Configuración a guardar.</param>
        private static void GuardarConfiguracion(ConfigurationService configuracionGuardar)
        {
            ServiceLocator serviceLocator = ServiceLocator.GetServiceLocator();
            if (serviceLocator == null)
            {
                throw new NullReferenceException("No se ha asignado el ServiceLocator.");
            }

            // Every public settable property is written except UserPassword, which is kept only in memory.
            serviceLocator.XmlSerializerService.SerializeXml<ConfigurationService>(configuracionGuardar, configurationFilePath);
        }
    }
}
