/*
 * Models one hotel card (ficha) that belongs to a hotel and a section, and carries an order value.
 * The card's elements, localizations and images are loaded lazily. Each scalar setter stores the
 * new value and notifies only on an actual change. Each collection getter, when its cache is null,
 * blocks on a pool-thread task. That task queries the synchronization service by this card's Id
 * and caches the result as a list. Elements and images come back sorted by Orden, while
 * localizations come back unsorted.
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
    /// A hotel card whose child rows are found through HotelFichaId matching this entity's
    /// inherited Id.
    /// </summary>
    public class HotelFicha : Entity
    {
        #region Propiedades

        #region Privadas

        /// <summary>
        /// Foreign keys to the owning hotel and section. Orden is the card's position value.
        /// </summary>
        private string _hotelId;
        private int _orden;
        private string _hotelSeccionId;
        /// <summary>
        /// A null list means not loaded yet. Once filled, a list is kept and never reloaded by this
        /// class.
        /// </summary>
        private IList<HotelFichaElemento> _elementos;
        private IList<HotelFichaLocalization> _localizations;
        private IList<HotelFichaImagen> _imagenes;

        #endregion

        #region Públicas

        public string HotelId
        {
            get
            {
                return _hotelId;
            }
            set
            {
                // Equal values return early, so OnPropertyChanged fires only for real changes.
                if (_hotelId == value) return;
                _hotelId = value;
                OnPropertyChanged(this, "HotelId");
            }
        }
        public int Orden
        {
            get
            {
                return _orden;
            }
            set
            {
                if (_orden == value)
                    return;

                _orden = value;
                OnPropertyChanged(this, "Orden");
            }
        }
        public string HotelSeccionId
        {
            get { return _hotelSeccionId; }
            set
            {
                if (_hotelSeccionId == value)
                    return;

                _hotelSeccionId = value;
                OnPropertyChanged(this, "HotelSeccionId");
            }
        }

        /// <summary>
        /// Json.NET skips these collections, so serializing a card neither includes its children
        /// nor triggers their blocking loads.
        /// </summary>
        [JsonIgnore]
        public IList<HotelFichaElemento> Elementos
        {
            get
            {
                // First read blocks the caller until the elements arrive. If the query throws, the
                // field stays null and a later read retries.
                if (_elementos == null)
                    CargarElementos();
                return _elementos;
            }
        }

        [JsonIgnore]
        public IList<HotelFichaLocalization> Localizations
        {
            get
            {
                if (_localizations == null)
                    CargarLocalizations();
                return _localizations;
            }
        }

        [JsonIgnore]
        public IList<HotelFichaImagen> Imagenes
        {
            get
            {
                if (_imagenes == null)
                    CargarImagenes();
                return _imagenes;
            }
        }

        #endregion

        #region Elementos

        private void CargarElementos()
        {
            // The async chain runs on a pool thread and Wait blocks the getter's thread until it
            // finishes. Failures come back out of Wait wrapped in an AggregateException.
            Task.Run(async () =>
            {
                await CargarElementosAsync();
            }).Wait();
        }
        private async Task CargarElementosAsync()
        {
            var elementos = await TraerElementosAsync();
            EstableceElementos(elementos);
        }
        private async Task<IEnumerable<HotelFichaElemento>> TraerElementosAsync()
        {
            // Child elements of this card, sorted by Orden for display sequence.
            return await ServiceLocator.GetServiceLocator().SynchronizationService.FichaElementos
                .Where(e => e.HotelFichaId == Id)
                .OrderBy(e => e.Orden)
                .ToListAsync();
        }
        private void EstableceElementos(IEnumerable<HotelFichaElemento> elementos)
        {
            _elementos = elementos.ToList();
        }

        #endregion

        #region Localizations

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
            EstableceLocalizations(localizations);
        }
        private async Task<IEnumerable<HotelFichaLocalization>> TraerLocalizationsAsync()
        {
            // Localizations are filtered by card but not sorted, unlike elements and images.
            return await ServiceLocator.GetServiceLocator().SynchronizationService.FichaLocalizations
                .Where(e => e.HotelFichaId == Id)
                .ToListAsync();
        }
        private void EstableceLocalizations(IEnumerable<HotelFichaLocalization> localizations)
        {
            _localizations = localizations.ToList();
        }

        #endregion

        #region Imagenes

        private void CargarImagenes()
        {
            Task.Run(async () =>
            {
                await CargarImagenesAsync();
            }).Wait();
        }
        private async Task CargarImagenesAsync()
        {
            var imagenes = await TraerImagenesAsync();
            EstableceImagenes(imagenes);
        }
        private async Task<IEnumerable<HotelFichaImagen>> TraerImagenesAsync()
        {
            // Images of this card, sorted by Orden.
            return await ServiceLocator.GetServiceLocator().SynchronizationService.FichaImagenes
                .Where(e => e.HotelFichaId == Id)
                .OrderBy(e => e.Orden)
                .ToListAsync();
        }
        private void EstableceImagenes(IEnumerable<HotelFichaImagen> imagenes)
        {
            _imagenes = imagenes.ToList();
        }

        #endregion

        #endregion
    }
}
