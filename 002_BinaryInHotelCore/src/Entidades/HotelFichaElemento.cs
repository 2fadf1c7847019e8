namespace Binary.InHotel.Core.Entidades
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Binary.InHotel.Core.Database;
    using Binary.InHotel.Core.Services;
    using Newtonsoft.Json;

    /// <summary>
    /// Clase que representa un elemento de la ficha de un área del hotel. La ficha del área indica la información que debe mostrarse en
    /// el área en diferentes lugares, si bien a veces siempre se presenta en forma de texto o imágenes. La ficha puede detallar elementos
    /// que complementen la información dada o narren información sobre el hotel, el área o la experiencia del cliente. También puede indicar
    /// facilidades del hotel.
    /// </summary>
    public class HotelFichaElemento : Entity
    {
        #region Constructor

        /// <summary>
        /// Constructor vacío de la clase.
        /// </summary>
        public HotelFichaElemento()
            : base()
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Holds the Id of the owning ficha. It is set independently of the Ficha property, and
        /// nothing keeps the two consistent.
        /// </summary>
        private string _hotelFichaId;

        private int _orden;

        /// <summary>
        /// Selects one of the icons included in the app. An enum value with no matching icon is not
        /// rejected here.
        /// </summary>
        private FichaElementos _tipoIcono;

        /// <summary>
        /// Null means the subelements have not been loaded yet. Subelements and localizations are
        /// excluded from JSON, so they never travel in the synchronization payload.
        /// </summary>
        private IList<HotelFichaSubelemento> _subelementos;

        private IList<HotelFichaElementoLocalization> _localizations;
        #endregion

        #region Properties

        /// <summary>
        /// Obtiene o establece la ficha a la que pertenece este elemento.
        /// </summary>
        public HotelFicha Ficha
        {
            // This property is not marked JsonIgnore, so it is serialized whenever it is set.
            get;
            set;
        }

        /// <summary>
        /// Obtiene o establece el identificador de la ficha a la que pertenece este elemento.
        /// </summary>
        public string HotelFichaId
        {
            get { return this._hotelFichaId; }

            set
            {
                if (this._hotelFichaId == value)
                {
                    return;
                }

                this._hotelFichaId = value;
                this.OnPropertyChanged(this, nameof(HotelFichaId));
            }
        }

        /// <summary>
        /// Obtiene o establece el orden de presentación de este elemento de la ficha.
        /// </summary>
        public int Orden
        {
            get
            {
                return this._orden;
            }

            set
            {
                // Orden is only used for ordering; duplicates and negative values are accepted.
                if (this._orden == value)
                {
                    return;
                }

                this._orden = value;
                this.OnPropertyChanged(this, nameof(Orden));
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo de icono a usar para ilustrar este elemento, entres el conjunto de iconos incluido
        /// dentro de la app.
        /// </summary>
        public FichaElementos TipoIcono
        {
            get
            {
                return _tipoIcono;
            }

            set
            {
                if (_tipoIcono == value)
                {
                    return;
                }

                _tipoIcono = value;
                this.OnPropertyChanged(this, nameof(TipoIcono));
            }
        }

        /// <summary>
        /// Obtiene la colección de subelementos que le pertenecen a este elemento de la ficha del área.
        /// </summary>
        [JsonIgnore]
        public IList<HotelFichaSubelemento> Subelementos
        {
            // The first read blocks the calling thread until the store query completes. An empty
            // result is kept as an empty list and is not queried again.
            get
            {
                if (this._subelementos == null)
                {
                    // If loading fails, the field stays null and the exception reaches the caller
                    // wrapped in an AggregateException; the next read tries again.
                    this.CargarSubelementos();
                }

                return this._subelementos;
            }
        }

        /// <summary>
        /// Obtiene un listado con las diferentes localizaciones de esta Ficha, si es que el texto a mostrar en ella es obtenido desde la base de datos y no
        /// definido localmente.
        /// </summary>
        [JsonIgnore]
        public IList<HotelFichaElementoLocalization> Localizations
        {
            get
            {
                if (this._localizations == null)
                {
                    this.CargarLocalizations();
                }

                return this._localizations;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Metodo que carga los subelementos de esta entidad, en forma síncrona.
        /// </summary>
        private void CargarSubelementos()
        {
            // The async load runs on a pool thread and is waited on, so this property can be read
            // from synchronous code.
            Task.Run(async () => await this.CargarSubelementosAsync()).Wait();
        }

        /// <summary>
        /// Metodo que carga los subelementos de esta entidad, en forma asíncrona.
        /// </summary>
        private async Task CargarSubelementosAsync()
        {
            var subelementos = await this.TraerSubelementosAsync();
            this.EstableceSubelementos(subelementos);
        }

        /// <summary>
        /// Método que efectivamente se encarga de traer los subelementos asociados a esta entidad, en forma asíncrona.
        /// </summary>
        private async Task<IEnumerable<HotelFichaSubelemento>> TraerSubelementosAsync()
        {
            // Subelements are returned sorted by their own Orden. Equal Orden values keep the
            // store's order.
            return await ServiceLocator.GetServiceLocator().SynchronizationService.FichaSubelementos.Where(e => e.HotelFichaElementoId == this.Id).OrderBy(e => e.Orden).ToListAsync();
        }

        /// <summary>
        /// Establece los subelementos de esta entidad a partir de un enumerable de los mismos.
        /// </summary>
        private void EstableceSubelementos(IEnumerable<HotelFichaSubelemento> subelementos)
        {
            // A snapshot of the query; later store changes are not seen by this instance.
            this._subelementos = subelementos.ToList();
        }

        /// <summary>
        /// Metodo que carga las localizaciones de esta entidad, en forma síncrona.
        /// </summary>
        private void CargarLocalizations()
        {
            Task.Run(async () => await this.CargarLocalizationsAsync()).Wait();
        }

        /// <summary>
        /// Metodo que carga las localziaciones de esta entidad, en forma asíncrona.
        /// </summary>
        private async Task CargarLocalizationsAsync()
        {
            var localizations = await this.TraerLocalizationsAsync();
            this.EstableceLocalizations(localizations);
        }

        /// <summary>
        /// Método que efectivamente se encarga de traer las localizaciones asociadas a esta entidad, en forma asíncrona.
        /// </summary>
        private async Task<IEnumerable<HotelFichaElementoLocalization>> TraerLocalizationsAsync()
        {
            // Unlike subelements, localizations are not ordered, so the order of languages depends
            // on the store.
            return await ServiceLocator.GetServiceLocator().SynchronizationService.FichaElementoLocalizations.Where(e => e.HotelFichaElementoId == this.Id).ToListAsync();
        }

        /// <summary>
        /// Establece las localizaciones de esta entidad a partir de un enumerable de las mismas.
        /// </summary>
        private void EstableceLocalizations(IEnumerable<HotelFichaElementoLocalization> localizations)
        {
            this._localizations = localizations.ToList();
        }
        #endregion
    }
}
