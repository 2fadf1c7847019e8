/*
 * Models a hotel: scalar settings are kept in fields, and related rows and images are fetched only
 * when first read. Each scalar setter stores the new value and raises a property-change
 * notification only when the value really changes. Each related collection or image property has
 * its own load chain. The getter runs Cargar… when its cache is null, which runs Cargar…Async on a
 * pool thread and blocks until it ends. That calls Traer…Async to query the synchronization
 * service and Establece… to fill the cache. The location getter turns a point string into a
 * comma-separated pair.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Binary.InHotel.Core.Database;
using Binary.InHotel.Core.Services;
using Newtonsoft.Json;

namespace Binary.InHotel.Core.Entidades
{
    /// <summary>
    /// Holds a hotel's settings and loads its localizations and images lazily through the
    /// synchronization service, keyed by the inherited Id.
    /// </summary>
    public class Hotel : Entity
    {
        #region Propiedades

        #region Privadas

        private string _nombre;
        private bool _tieneAgenda;
        
        
        private bool _tieneExperiencias;
        private string _localizacion;
        private string _localizacionClima;
        private TemaAplicacion _tema;
        /// <summary>
        /// These five id fields and the shop cover id are the keys that the matching HotelImagen
        /// properties look up in the shared image set.
        /// </summary>
        private string _logo1Id;
        private string _logo2Id;
        private string _logo3Id;
        private string _splash1Id;
        private string _splash2Id;
        private string _tiendaImagenPortadaId;
        /// <summary>
        /// A null list means not loaded yet. Once loaded, the list stays cached for the life of
        /// this instance and is not refreshed.
        /// </summary>
        private IList<HotelLocalization> _localizations;

        private IList<HotelImagenInicio> _inicioImagenes;
        private IList<HotelImagenInformacion> _informacionImagenes;

        /// <summary>
        /// Image caches filled on first read. A null means either not yet loaded or that the last
        /// lookup found no image.
        /// </summary>
        private HotelImagen _logo1;
        private HotelImagen _logo2;
        private HotelImagen _logo3;
        private HotelImagen _splash1;
        private HotelImagen _splash2;
        private HotelImagen _tiendaImagenPortada;

        #endregion

        #region Públicas
        public string Nombre
        {
            get { return _nombre; }
            set
            {
                // Skipping equal values keeps change notifications from firing when a value is
                // reassigned unchanged. Every scalar setter in this class follows the same
                // pattern.
                if (_nombre == value)
                    return;
                _nombre = value;
                OnPropertyChanged(this, "Nombre");
            }
        }
        public bool TieneAgenda
        {
            get { return _tieneAgenda; }
            set
            {
                if (_tieneAgenda == value)
                    return;
                _tieneAgenda = value;
                OnPropertyChanged(this, "TieneAgenda");
            }
        }
        public bool TieneExperiencias
        {
            get { return _tieneExperiencias; }
            set
            {
                if (_tieneExperiencias == value)
                    return;
                _tieneExperiencias = value;
                OnPropertyChanged(this, "TieneExperiencias");
            }
        }
        public string Localizacion
        {
            // The raw stored text is normalized on every read, so callers never see the point form
            // kept in the field.
            get { return NormalizaLocalizacion(_localizacion); }
            set
            {
                if (_localizacion == value)
                    return;
                _localizacion = value;
                OnPropertyChanged(this, "Localizacion");
            }
        }
        public string LocalizacionClima
        {
            // Stored and returned as given. Unlike Localizacion, no normalization is applied.
            get { return _localizacionClima; }
            set
            {
                if (_localizacionClima == value)
                    return;

                _localizacionClima = value;
                OnPropertyChanged(this, "LocalizacionClima");
            }
        }
        public TemaAplicacion Tema
        {
            get { return _tema; }
            set
            {
                if (_tema == value)
                    return;

                _tema = value;
                OnPropertyChanged(this, "Tema");
            }
        }

        public string Logo1Id
        {
            get { return _logo1Id; }
            set
            {
                if (_logo1Id == value)
                    return;

                _logo1Id = value;
                OnPropertyChanged(this, "Logo1Id");
            }
        }
        public string Logo2Id
        {
            get { return _logo2Id; }
            set
            {
                if (_logo2Id == value)
                    return;

                _logo2Id = value;
                OnPropertyChanged(this, "Logo2Id");
            }
        }
        public string Logo3Id
        {
            get { return _logo3Id; }
            set
            {
                if (_logo3Id == value)
                    return;

                _logo3Id = value;
                OnPropertyChanged(this, "Logo3Id");
            }
        }

        public string Splash1Id
        {
            get { return _splash1Id; }
            set
            {
                if (_splash1Id == value)
                    return;

                _splash1Id = value;
                OnPropertyChanged(this, "Splash1Id");
            }
        }
        public string Splash2Id
        {
            get { return _splash2Id; }
            set
            {
                if (_splash2Id == value)
                    return;

                _splash2Id = value;
                OnPropertyChanged(this, "Splash2Id");
            }
        }

        public string TiendaImagenPortadaId
        {
            get { return _tiendaImagenPortadaId; }
            set
            {
                if (_tiendaImagenPortadaId == value) 
                    return;

                _tiendaImagenPortadaId = value;
                OnPropertyChanged(this, "TiendaImagenPortadaId");
            }
        }

        /// <summary>
        /// Keeping the lazy collections out of Json.NET output also stops serialization from
        /// calling these getters, which would otherwise trigger the blocking loads.
        /// </summary>
        [JsonIgnore]
        public IList<HotelLocalization> Localizations
        {
            get
            {
                // First access blocks the calling thread until the query finishes. Later reads
                // return the same cached list.
                if (_localizations == null)
                    CargarLocalizations();
                return _localizations;
            }
        }

        [JsonIgnore]
        public IList<HotelImagenInicio> InicioImagenes
        {
            get
            {
                // On first read, the home-screen images are loaded in their stored order.
                if (_inicioImagenes == null)
                    CargarImagenesInicio();

                return _inicioImagenes;
            }
        }

        [JsonIgnore]
        public IList<HotelImagenInformacion> InformacionImagenes
        {
            get
            {
                // On first read, the information images are loaded in their stored order.
                if (_informacionImagenes == null)
                    CargarImagenesInformacion();

                return _informacionImagenes;
            }
        }

        #endregion

        #region Localizations

        /// <summary>
        /// Task.Run moves the async load to a pool thread and Wait blocks until it ends, so the
        /// getter can stay synchronous. A failure in the query comes back out of Wait wrapped in an
        /// AggregateException.
        /// </summary>
        private void CargarLocalizations()
        {
            Task.Run(async () =>
            {
                await CargarLocalizationsAsync();
            }).Wait();
        }
        private async Task CargarLocalizationsAsync()
        {
            var localizations = await TraerLocalizationsAsync();
            // Filling the field only after the await means that, if the query throws, the cache
            // stays null and the next read tries again.
            EstableceLocalizations(localizations);
        }
        private async Task<IEnumerable<HotelLocalization>> TraerLocalizationsAsync()
        {
            // Filters by this hotel's Id. No ordering is applied, so the list comes back in
            // whatever order the service yields.
            return await ServiceLocator.GetServiceLocator().SynchronizationService.HotelLocalizations
                .Where(e => e.HotelId == Id)
                .ToListAsync();
        }
        private void EstableceLocalizations(IEnumerable<HotelLocalization> localizations)
        {
            // Copying into a new list makes the cache independent of the query result.
            _localizations = localizations.ToList();
        }

        #endregion

        #region Imagenes

        private void CargarImagenesInicio()
        {
            Task.Run(async () =>
            {
                await CargarImagenesInicioAsync();
            }).Wait();
        }
        private async Task CargarImagenesInicioAsync()
        {
            var imagenes = await TraerImagenesInicioAsync();
            EstableceImagenesInicio(imagenes);
        }
        private async Task<IEnumerable<HotelImagenInicio>> TraerImagenesInicioAsync()
        {
            // Sorted by Orden so that consumers get the home images in display sequence.
            return await ServiceLocator.GetServiceLocator().SynchronizationService.HotelImagenesInicio
                .Where(e => e.HotelId == Id)
                .OrderBy(e => e.Orden)
                .ToListAsync();
        }
        private void EstableceImagenesInicio(IEnumerable<HotelImagenInicio> imagenes)
        {
            _inicioImagenes = imagenes.ToList();
        }

        private void CargarImagenesInformacion()
        {
            Task.Run(async () =>
            {
                await CargarImagenesInformacionAsync();
            }).Wait();
        }
        private async Task CargarImagenesInformacionAsync()
        {
            var imagenes = await TraerImagenesInformacionAsync();
            EstableceImagenesInformacion(imagenes);
        }
        private async Task<IEnumerable<HotelImagenInformacion>> TraerImagenesInformacionAsync()
        {
            // Filtered by this hotel's Id and sorted by Orden, like the home images, but drawn
            // from a separate set.
            return await ServiceLocator.GetServiceLocator().SynchronizationService.HotelImagenesInformacion
                .Where(e => e.HotelId == Id)
                .OrderBy(e => e.Orden)
                .ToListAsync();
        }
        private void EstableceImagenesInformacion(IEnumerable<HotelImagenInformacion> imagenes)
        {
            _informacionImagenes = imagenes.ToList();
        }

        #endregion

        #region Splashes y logos

        #region Logo1

        public HotelImagen Logo1
        {
            get
            {
                // When no image matched Logo1Id, the cache stays null, so every later read runs
                // the query again and blocks again.
                if(_logo1 == null)
                    CargarLogo1();

                return _logo1;
            }
        }
        private void CargarLogo1()
        {
            Task.Run(async () =>
            {
                await CargarLogo1Async();
            }).Wait();
        }
        private async Task CargarLogo1Async()
        {
            var imagen = await TraerLogo1Async();
            EstableceLogo1(imagen);
        }
        private async Task<HotelImagen> TraerLogo1Async()
        {
            // Matching by primary id should give at most one row. FirstOrDefault returns null when
            // nothing matches, for example when Logo1Id points at an image that is not present.
            return (await ServiceLocator.GetServiceLocator().SynchronizationService.Imagenes
                .Where(e => e.Id == Logo1Id)
                .ToListAsync())
                .FirstOrDefault();
        }
        private void EstableceLogo1(HotelImagen imagen)
        {
            _logo1 = imagen;
        }

        #endregion

        #region Logo2
        public HotelImagen Logo2
        {
            get
            {
                // Same lazy, blocking load as Logo1, keyed by Logo2Id.
                if(_logo2 == null)
                    CargarLogo2();

                return _logo2;
            }
        }
        private void CargarLogo2()
        {
            Task.Run(async () =>
            {
                await CargarLogo2Async();
            }).Wait();
        }
        private async Task CargarLogo2Async()
        {
            var imagen = await TraerLogo2Async();
            EstableceLogo2(imagen);
        }
        private async Task<HotelImagen> TraerLogo2Async()
        {
            return (await ServiceLocator.GetServiceLocator().SynchronizationService.Imagenes
                .Where(e => e.Id == Logo2Id)
                .ToListAsync())
                .FirstOrDefault();
        }
        private void EstableceLogo2(HotelImagen imagen)
        {
            _logo2 = imagen;
        }

        #endregion

        #region Logo3

        public HotelImagen Logo3
        {
            get
            {
                // Same lazy, blocking load as Logo1, keyed by Logo3Id.
                if(_logo3 == null)
                    CargarLogo3();

                return _logo3;
            }
        }
        private void CargarLogo3()
        {
            Task.Run(async () =>
            {
                await CargarLogo3Async();
            }).Wait();
        }
        private async Task CargarLogo3Async()
        {
            var imagen = await TraerLogo3Async();
            EstableceLogo3(imagen);
        }
        private async Task<HotelImagen> TraerLogo3Async()
        {
            return (await ServiceLocator.GetServiceLocator().SynchronizationService.Imagenes
                .Where(e => e.Id == Logo3Id)
                .ToListAsync())
                .FirstOrDefault();
        }
        private void EstableceLogo3(HotelImagen imagen)
        {
            _logo3 = imagen;
        }

        #endregion

        #region Splash1
        public HotelImagen Splash1
        {
            get
            {
                // Same lazy, blocking load as Logo1, keyed by Splash1Id.
                if(_splash1 == null)
                    CargarSplash1();

                return _splash1;
            }
        }
        private void CargarSplash1()
        {
            Task.Run(async () =>
            {
                await CargarSplash1Async();
            }).Wait();
        }
        private async Task CargarSplash1Async()
        {
            var imagen = await TraerSplash1Async();
            EstableceSplash1(imagen);
        }
        private async Task<HotelImagen> TraerSplash1Async()
        {
            return (await ServiceLocator.GetServiceLocator().SynchronizationService.Imagenes
                .Where(e => e.Id == Splash1Id)
                .ToListAsync())
                .FirstOrDefault();
        }
        private void EstableceSplash1(HotelImagen imagen)
        {
            _splash1 = imagen;
        }

        #endregion

        #region Splash2
        public HotelImagen Splash2
        {
            get
            {
                // Same lazy, blocking load as Logo1, keyed by Splash2Id.
                if(_splash2 == null)
                    CargarSplash2();

                return _splash2;
            }
        }
        private void CargarSplash2()
        {
            Task.Run(async () =>
            {
                await CargarSplash2Async();
            }).Wait();
        }
        private async Task CargarSplash2Async()
        {
            var imagen = await TraerSplash2Async();
            EstableceSplash2(imagen);
        }
        private async Task<HotelImagen> TraerSplash2Async()
        {
            return (await ServiceLocator.GetServiceLocator().SynchronizationService.Imagenes
                .Where(e => e.Id == Splash2Id)
                .ToListAsync())
                .FirstOrDefault();
        }
        private void EstableceSplash2(HotelImagen imagen)
        {
            _splash2 = imagen;
        }

        #endregion

        #endregion

        #region Imagenes de tienda

        /// <summary>
        /// Cover image for the shop. It is loaded the same way as the logos and is keyed by
        /// TiendaImagenPortadaId.
        /// </summary>
        public HotelImagen TiendaImagenPortada
        {
            get
            {
                if(_tiendaImagenPortada == null)
                    CargarTiendaImagenPortada();

                return _tiendaImagenPortada;
            }
        }
        private void CargarTiendaImagenPortada()
        {
            Task.Run(async () =>
            {
                await CargarTiendaImagenPortadaAsync();
            }).Wait();
        }
        private async Task CargarTiendaImagenPortadaAsync()
        {
            var imagen = await TraerTiendaImagenPortadaAsync();
            EstableceTiendaImagenPortada(imagen);
        }
        private async Task<HotelImagen> TraerTiendaImagenPortadaAsync()
        {
            // Null is returned when no image carries this id, so this property can stay null after
            // the load.
            return (await ServiceLocator.GetServiceLocator().SynchronizationService.Imagenes
                .Where(e => e.Id == TiendaImagenPortadaId)
                .ToListAsync())
                .FirstOrDefault();
        }
        private void EstableceTiendaImagenPortada(HotelImagen imagen)
        {
            _tiendaImagenPortada = imagen;
        }

        #endregion

        #endregion

        /// <summary>
        /// Turns a point string in the form "POINT (a b)" into "b,a". For example, "POINT (-3.7
        /// 40.4)" first becomes "-3.7 40.4" and then becomes "40.4,-3.7".
        /// </summary>
        private string NormalizaLocalizacion(string localizacion)
        {
            // Null, empty or whitespace-only input gives an empty string rather than null.
            if (string.IsNullOrWhiteSpace(localizacion))
            {
                return string.Empty;
            }
            // Removes the wrapper text, trims, splits on single spaces and reverses the order.
            // Consecutive spaces leave empty segments, so "POINT (1  2)" gives "2,,1".
            var segmentos = localizacion.Replace("POINT (", string.Empty).Replace(")", string.Empty).Trim().Split(' ').Reverse();
            return string.Join(",", segmentos.ToArray());
        }
    }
}
