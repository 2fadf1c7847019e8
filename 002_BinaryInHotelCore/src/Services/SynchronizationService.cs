/*
 * Keeps a local SQLite copy of the hotel's cloud tables in step with the backend through the Azure
 * Mobile Apps offline sync context, and downloads the image files that the image rows point at.
 * Callers obtain the single instance through GetSynchronizationServiceAsync, which runs
 * InitializeServiceAsync once: that defines every table in the SQLite store, attaches the store to
 * the sync context, and only then takes the sync table handles and builds Queries.
 * SynchronizeAsync, or its blocking wrapper Synchronize, pushes pending local changes, pulls each
 * table filtered by the hotel id, writes image files that are not yet on disk, and stores the time
 * of the last completed run in the configuration. While a run is in progress, further calls to
 * SynchronizeAsync return at once without doing anything.
 */
using Binary.InHotel.Core;
using Binary.InHotel.Core.Azure;
using Binary.InHotel.Core.Entidades;
using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Binary.InHotel.Core.Services
{
    public class SynchronizationService
    {
        /// <summary>
        /// The singleton instance; it is replaced only inside the lock in
        /// GetSynchronizationServiceAsync.
        /// </summary>
        private static SynchronizationService uniqueInstance;
        /// <summary>
        /// Initialization task of the current instance; every caller awaits it, and its IsFaulted
        /// state decides whether a new instance is built.
        /// </summary>
        private static Task inicializacion;
        /// <summary>
        /// Guards the pair uniqueInstance and inicializacion so that concurrent first callers share
        /// one instance and one initialization task.
        /// </summary>
        private static readonly object bloqueo = new object();
        
        private AzureSyncService _client;
        /// <summary>
        /// Set only as the last step of InitializeServiceAsync, so an exception partway through
        /// leaves it false and the whole setup runs again on the next call.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Marks a synchronization in progress; it is set and cleared only by SynchronizeAsync.
        /// </summary>
        private bool _sincronizando = false;

        public AzureSyncService Client
        {
            get
            {
                // Built on first access and reused afterwards, so the sync context that receives
                // the store and the tables taken from it belong to the same client.
                if (_client == null)
                {
                    _client = new AzureSyncService(_applicationURL);
                }

                return _client;
            }
        }

        /// <summary>
        /// Built from this instance once every table property is set; null until initialization
        /// completes.
        /// </summary>
        public Queries Queries { get; private set; }

        /// <summary>
        /// Each sync table property stays null until InitializeServiceAsync has finished.
        /// </summary>
        public IMobileServiceSyncTable<Hotel> Hoteles { get; private set; }
        public IMobileServiceSyncTable<HotelLocalization> HotelLocalizations { get; private set; }
        public IMobileServiceSyncTable<HotelImagenInicio> HotelImagenesInicio { get; private set; }
        public IMobileServiceSyncTable<HotelImagenInformacion> HotelImagenesInformacion { get; private set; }

        public IMobileServiceSyncTable<HotelFicha> Fichas { get; private set; }
        public IMobileServiceSyncTable<HotelFichaLocalization> FichaLocalizations { get; private set; }
        public IMobileServiceSyncTable<HotelFichaImagen> FichaImagenes { get; private set; }

        public IMobileServiceSyncTable<HotelFichaElemento> FichaElementos { get; private set; }
        public IMobileServiceSyncTable<HotelFichaElementoLocalization> FichaElementoLocalizations { get; private set; }

        public IMobileServiceSyncTable<HotelFichaSubelemento> FichaSubelementos { get; private set; }
        public IMobileServiceSyncTable<HotelFichaSubelementoLocalization> FichaSubelementoLocalizations { get; private set; }

        public IMobileServiceSyncTable<HotelSeccion> Secciones { get; private set; }
        public IMobileServiceSyncTable<HotelSeccionLocalization> SeccionLocalizations { get; private set; }

        public IMobileServiceSyncTable<Idioma> Idiomas { get; private set; }

        public IMobileServiceSyncTable<HotelExperiencia> Experiencias { get; private set; }
        public IMobileServiceSyncTable<HotelImagen> Imagenes { get; private set; }

        public IMobileServiceSyncTable<HotelEvento> Eventos { get; private set; }
        public IMobileServiceSyncTable<HotelEventoLocalization> EventoLocalizations { get; private set; }

        public IMobileServiceSyncTable<Recurso> Recursos { get; private set; }
        public IMobileServiceSyncTable<RecursoLocalization> RecursoLocalizations { get; private set; }

        /// <summary>
        /// Read only when Client first builds the client, so assigning this public field after that
        /// has no effect on the connection.
        /// </summary>
        public string _applicationURL = Environment.GetEnvironmentVariable("BINARYINHOTEL_BACKEND_URL") ?? @"https://appbackend.example";

        private SynchronizationService()
        {
        }

        /// <summary>
        /// Este metodo es necesario para inicializar los sincronizador.
        /// Checkea si las tablas de la base de datos local están inicializadas.
        /// </summary>
        /// <returns>Task</returns>
        public async Task InitializeServiceAsync()
        {
            if (_initialized)
            {
                return;
            }

            // Creating the client here ensures that both the store setup and the table handles
            // below use this one instance.
            AzureSyncService cliente = this.Client;

            // The store is defined and attached to the sync context before any sync table handle
            // is taken, so the handles work against an initialized local store.
            await InitializeLocalStoreAsync().ConfigureAwait(continueOnCapturedContext: false);

            this.Hoteles = cliente.GetSyncTable<Hotel>();
            this.HotelLocalizations = cliente.GetSyncTable<HotelLocalization>();
            this.HotelImagenesInicio = cliente.GetSyncTable<HotelImagenInicio>();
            this.HotelImagenesInformacion = cliente.GetSyncTable<HotelImagenInformacion>();

            this.Fichas = cliente.GetSyncTable<HotelFicha>();
            this.FichaLocalizations = cliente.GetSyncTable<HotelFichaLocalization>();
            this.FichaImagenes = cliente.GetSyncTable<HotelFichaImagen>();

            this.FichaElementos = cliente.GetSyncTable<HotelFichaElemento>();
            this.FichaElementoLocalizations = cliente.GetSyncTable<HotelFichaElementoLocalization>();

            this.FichaSubelementos = cliente.GetSyncTable<HotelFichaSubelemento>();
            this.FichaSubelementoLocalizations = cliente.GetSyncTable<HotelFichaSubelementoLocalization>();

            this.Idiomas = cliente.GetSyncTable<Idioma>();
            this.Secciones = cliente.GetSyncTable<HotelSeccion>();
            this.SeccionLocalizations = cliente.GetSyncTable<HotelSeccionLocalization>();

            this.Experiencias = cliente.GetSyncTable<HotelExperiencia>();
            this.Imagenes = cliente.GetSyncTable<HotelImagen>();

            this.Eventos = cliente.GetSyncTable<HotelEvento>();
            this.EventoLocalizations = cliente.GetSyncTable<HotelEventoLocalization>();

            this.Recursos = cliente.GetSyncTable<Recurso>();
            this.RecursoLocalizations = cliente.GetSyncTable<RecursoLocalization>();

            // Queries receives this instance only after all twenty table properties have been
            // assigned.
            this.Queries = new Queries(this);

            _initialized = true;
        }

        /// <summary>
        /// Inicializa la SqliteStore local
        /// </summary>
        /// <returns></returns>
        private async Task InitializeLocalStoreAsync()
        {
            //Create a sqlLite database locally
            var store = new MobileServiceSQLiteStore(
                ServiceLocator.GetServiceLocator().ConfigurationService.DatabasePath);

            //Defina que los esquemas de cada base de datos en la nube y local sean iguales
            store.DefineTable<Hotel>();
            // This list must match the GetSyncTable calls in InitializeServiceAsync; an entity
            // added there without a DefineTable here has no local table to read from or pull into.
            store.DefineTable<HotelLocalization>();
            store.DefineTable<HotelImagenInicio>();
            store.DefineTable<HotelImagenInformacion>();

            store.DefineTable<HotelFicha>();
            store.DefineTable<HotelFichaLocalization>();
            store.DefineTable<HotelFichaImagen>();
            store.DefineTable<HotelFichaElemento>();
            store.DefineTable<HotelFichaElementoLocalization>();
            store.DefineTable<HotelFichaSubelemento>();
            store.DefineTable<HotelFichaSubelementoLocalization>();

            store.DefineTable<HotelSeccion>();
            store.DefineTable<HotelSeccionLocalization>();

            store.DefineTable<Idioma>();

            store.DefineTable<HotelExperiencia>();
            store.DefineTable<HotelImagen>();

            store.DefineTable<HotelEvento>();
            store.DefineTable<HotelEventoLocalization>();

            store.DefineTable<Recurso>();
            store.DefineTable<RecursoLocalization>();

            // Creates the defined tables in the SQLite file at DatabasePath, together with the
            // bookkeeping the sync context needs.
            await this.Client.SyncContext.InitializeAsync(store).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Este metodo es el wrapper que permite tener el método SynchronizeAync sincronico. 
        /// Hace solo el task y lo espera.
        /// </summary>
        public void Synchronize()
        {
            // Runs SynchronizeAsync on a thread-pool thread and blocks the caller until it ends; a
            // failure reaches the caller as an AggregateException thrown by Wait.
            Task.Run(async () => await SynchronizeAsync().ConfigureAwait(continueOnCapturedContext: false)).Wait();
        }

        /// <summary>
        /// Realiza la sincroniza entre la base de datos local y la nube
        /// </summary>
        /// <returns></returns>
        public async Task SynchronizeAsync()
        {
            // Si se esta sincronizando, ignora el pedido.
            if (_sincronizando)
            {
                // The caller gets a completed task rather than the run that is in progress, so it
                // cannot tell whether that run succeeded.
                return;
            }

            // Setea que esta sincronizando, y luego realiza la sincronizacion
            // hasta que el throw salta o toda la sincro se hace bien.
            try
            {
                // The flag is set inside the try, so the finally below clears it even when the run
                // throws, and a failed run does not block later ones.
                _sincronizando = true;

                await this.SynchronizeInternalAsync().ConfigureAwait(continueOnCapturedContext: false);
            }
            finally
            {
                _sincronizando = false;
            }
        }

        /// <summary>
        /// Funcion interna de sincronizacion privada
        /// </summary>
        /// <returns></returns>
        private async Task SynchronizeInternalAsync()
        {
            // The configuration supplies the device id, used as the pull query id, and the hotel
            // id, which is sent to the backend.
            var configuration = ServiceLocator.GetServiceLocator().ConfigurationService;
            var idDispositivo = configuration.IdentificadorDispositivo;
            var idHotel = configuration.IdentificadorHotel;

            // A missing or blank hotel id stops the run before anything is pushed or pulled.
            if (string.IsNullOrWhiteSpace(idHotel))
            {
                throw new InvalidOperationException("No se ha establecido el identificador del hotel.");
            }

            // Sends the queued local inserts, updates and deletes before any pull begins.
            await this.Client.SyncContext.PushAsync().ConfigureAwait(continueOnCapturedContext: false);

            // The same dictionary goes with every pull, so each request carries the hotel id under
            // the appid parameter.
            var parametros = new Dictionary<string, string>() { { "appid", idHotel } };

            // A non-null query id makes the pull incremental: the SDK remembers, per table and id,
            // the last updatedAt it saw, so after the first run only changed rows come down. This
            // pull is kept apart because the image downloads read the Imagenes table.
            var taskImagenes = this.Imagenes.PullAsync(idDispositivo, this.Imagenes.CreateQuery(), parametros);

            // The start-screen image rows are also pulled separately, since
            // DescargarImagenesInicio joins them with Imagenes.
            var querieImagenesHotelInicio = this.HotelImagenesInicio.CreateQuery();
            var taskImagenesHotelInicio = this.HotelImagenesInicio.PullAsync(idDispositivo, querieImagenesHotelInicio, parametros);

            // These pulls start as soon as the array is built and run alongside the image
            // downloads; they are awaited only at the end. Experiencias pulls only rows with
            // Aprobado set.
            var tasks = new[] {
                this.Idiomas.PullAsync(idDispositivo, this.Idiomas.CreateQuery(), parametros),
                this.Recursos.PullAsync(idDispositivo, this.Recursos.CreateQuery(), parametros),
                this.RecursoLocalizations.PullAsync(idDispositivo, this.RecursoLocalizations.CreateQuery(), parametros),

                this.Hoteles.PullAsync(idDispositivo, this.Hoteles.CreateQuery(), parametros),
                this.HotelLocalizations.PullAsync(idDispositivo, this.HotelLocalizations.CreateQuery(), parametros),
                this.HotelImagenesInformacion.PullAsync(idDispositivo, this.HotelImagenesInformacion.CreateQuery(), parametros),
                this.Secciones.PullAsync(idDispositivo, this.Secciones.CreateQuery(), parametros),
                this.SeccionLocalizations.PullAsync(idDispositivo, this.SeccionLocalizations.CreateQuery(), parametros),

                this.Eventos.PullAsync(idDispositivo, this.Eventos.CreateQuery(), parametros),
                this.EventoLocalizations.PullAsync(idDispositivo, this.EventoLocalizations.CreateQuery(), parametros),

                this.Experiencias.PullAsync(idDispositivo, this.Experiencias.Where(e => e.Aprobado), parametros),

                this.Fichas.PullAsync(idDispositivo, this.Fichas.CreateQuery(), parametros),
                this.FichaLocalizations.PullAsync(idDispositivo, this.FichaLocalizations.CreateQuery(), parametros),
                this.FichaImagenes.PullAsync(idDispositivo, this.FichaImagenes.CreateQuery(), parametros),

                this.FichaElementos.PullAsync(idDispositivo, this.FichaElementos.CreateQuery(), parametros),
                this.FichaElementoLocalizations.PullAsync(idDispositivo, this.FichaElementoLocalizations.CreateQuery(), parametros),
                this.FichaSubelementos.PullAsync(idDispositivo, this.FichaSubelementos.CreateQuery(), parametros),
                this.FichaSubelementoLocalizations.PullAsync(idDispositivo, this.FichaSubelementoLocalizations.CreateQuery(), parametros)
            };

            // The images folder has to exist before any file is written into it.
            CrearDirectorioImagenes();

            await taskImagenes.ConfigureAwait(continueOnCapturedContext: false);
            // Runs only after the Imagenes pull has completed, so the downloads see the rows it
            // brought in.
            await DescargarImagenesAsync().ConfigureAwait(continueOnCapturedContext: false);

            await taskImagenesHotelInicio.ConfigureAwait(continueOnCapturedContext: false);

            // Needs both the Imagenes and the HotelImagenesInicio pulls to have completed, because
            // it matches ids across the two tables.
            await DescargarImagenesInicio().ConfigureAwait(continueOnCapturedContext:false);

            // If any pull failed, WhenAll throws here, so the time below is recorded only when
            // every step has completed.
            await Task.WhenAll(tasks).ConfigureAwait(continueOnCapturedContext: false);

            // Stored as local time and persisted at once through GuardarConfiguracion.
            configuration.HoraUltimaSincronizacion = DateTime.Now;
            configuration.GuardarConfiguracion();
        }

        private async Task DescargarImagenesInicio()
        {
            // Uses half the processor count with a minimum of one: 8 cores give 4 parallel
            // downloads, and 1 core gives 1 / 2 = 0, which is raised to 1. A null TaskScheduler
            // falls back to the default scheduler.
            var parallelOptions = new ParallelOptions()
                {
                    TaskScheduler = null,
                    MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount / 2)
                };

            // Gathers the ids of the images marked for the start screen, which are then used to
            // filter Imagenes.
            List<string> idImagenes = await this.HotelImagenesInicio.Select(x => x.HotelImagenId).ToListAsync().ConfigureAwait(continueOnCapturedContext: false);
            var imagenes = await this.Imagenes.Where(x => idImagenes.Contains(x.Id)).ToEnumerableAsync();

            // Parallel.ForEach blocks this thread until every download has ended, and throws an
            // AggregateException if any of them failed.
            Parallel.ForEach(imagenes, parallelOptions, (imagen) =>
            {
                DescargarImagen(imagen);
            });
        }

        private async Task DescargarImagenesAsync()
        {
            var parallelOptions = new ParallelOptions()
                {
                    TaskScheduler = null,
                    MaxDegreeOfParallelism = Math.Max(1, Environment.ProcessorCount / 2)
                };

            // Loads every Imagenes row; files already on disk are skipped in DescargarImagen, so
            // the later start-screen pass mostly finds its files already present.
            var imagenes = await this.Imagenes.ToEnumerableAsync().ConfigureAwait(continueOnCapturedContext: false);

            Parallel.ForEach(imagenes, parallelOptions, (imagen) =>
                {
                    DescargarImagen(imagen);
                });
        }

        /// <summary>
        /// Este metodo crea el directorio donde se guardan las imagenes.
        /// Todas las imagenes del hotel se guardan aca.
        /// </summary>
        private static void CrearDirectorioImagenes()
        {
            // Both the folder path and the file system access come from the service locator.
            var serviceLocator = ServiceLocator.GetServiceLocator();

            var configurationService = serviceLocator.ConfigurationService;
            var storageService = serviceLocator.FileSystemService;

            var fullPath = configurationService.ImagesPath;

            // Creating the folder only when it is absent lets this run on every synchronization.
            if (!storageService.DirectoryExists(fullPath))
            {
                storageService.CreateDirectory(fullPath);
            }
        }

        /// <summary>
        /// Este método descarga la imagen
        /// </summary>
        /// <param name="imagen"></param>
        private static void DescargarImagen(HotelImagen imagen)
        {
            // Null rows are skipped so that one bad entry does not stop the parallel loop.
            if (imagen == null)
            {
                return;
            }

            var serviceLocator = ServiceLocator.GetServiceLocator();

            var imageService = serviceLocator.ImageDownloaderService;
            var storageService = serviceLocator.FileSystemService;

            var imagenPath = imagen.UbicacionLocal;

            // An existing file at UbicacionLocal is kept as it is; it is not downloaded again even
            // if ImageUri has changed.
            if (storageService.FileExists(imagenPath))
            {
                return;
            }

            // The download is synchronous, so each parallel worker waits here; an ImageUri that is
            // not a valid absolute URI makes the Uri constructor throw.
            var buffer = imageService.DownloadImage(new Uri(imagen.ImageUri));

            storageService.WriteFile(buffer, imagenPath);
        }

        public static async Task<SynchronizationService> GetSynchronizationServiceAsync()
        {
            // The single instance is created and initialized on the first call. Later calls, from
            // any thread, wait for that initialization and return that same instance; after a
            // failed initialization the next call starts a new one.
            lock (bloqueo)
            {
                // Only a faulted task leads to a new instance; an initialization that is still
                // running or was canceled is kept.
                if (uniqueInstance == null || inicializacion.IsFaulted)
                {
                    uniqueInstance = new SynchronizationService();
                    inicializacion = uniqueInstance.InitializeServiceAsync();
                }
            }
            // The await sits outside the lock because C# does not allow await inside a lock block;
            // concurrent callers all await the same task.
            await inicializacion.ConfigureAwait(continueOnCapturedContext: false);

            return uniqueInstance;
        }
    }
}
