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
    /// Clase que representa un evento de un hotel. El evento puede haberse dado en un aspecto de la relación del cliente con el hotel,
    /// en un aspecto del hotel en sí, o en aspectos sociales de actualidad o no que tengan cabida en el hotel, o que una u otra forma
    /// puedan repercutir en el desarrollo del hotel o su relación con el cliente.
    /// </summary>
    public class HotelEvento : Entity
    {
        #region Constructor

        /// <summary>
        /// Constructor vacío de la clase.
        /// </summary>
        public HotelEvento()
            : base()
        {
        }
        #endregion

        #region Fields

        private string _hotelId;
        private DateTime _fechaHora;

        /// <summary>
        /// Null means the localizations have not been loaded yet. The list is excluded from JSON,
        /// so it is never part of the synchronization payload.
        /// </summary>
        private IList<HotelEventoLocalization> _localizations;
        #endregion

        #region Properties

        /// <summary>
        /// Obtiene o establece el identificador del hotel a que pertenece este evento.
        /// </summary>
        public string HotelId
        {
            get { return this._hotelId; }
            set { this._hotelId = value; }
        }

        /// <summary>
        /// Obtiene o establece la fecha y hora en que ocurrió el evento o en que ocurrirá, por ejemplo, en eventos programados previamente.
        /// </summary>
        public DateTime FechaHora
        {
            get { return this._fechaHora; }
            set { this._fechaHora = value; }
        }

        /// <summary>
        /// Obtiene una colección con las localizaciones de este evento, en diferentes idiomas en que se haya creado una descripción.
        /// </summary>
        [JsonIgnore]
        public IList<HotelEventoLocalization> Localizations
        {
            // The first read blocks the calling thread until the local store query completes. An
            // event with no localizations gets an empty list, which is not null, so the store is
            // not queried again.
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

        #region Private methods

        /// <summary>
        /// Metodo que carga las localizaciones de esta entidad, en forma síncrona.
        /// </summary>
        private void CargarLocalizations()
        {
            // The async load runs on a pool thread and is waited on. A failure reaches the caller
            // as an AggregateException, and the field stays null, so the next read tries again.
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
        private async Task<IEnumerable<HotelEventoLocalization>> TraerLocalizationsAsync()
        {
            // Localizations are matched by this entity's Id. No ordering is applied, so the list
            // order depends on the store.
            return await ServiceLocator.GetServiceLocator().SynchronizationService.EventoLocalizations.Where(e => e.HotelEventoId == this.Id).ToListAsync();
        }

        /// <summary>
        /// Establece las localizaciones de esta entidad a partir de un enumerable de las mismas.
        /// </summary>
        private void EstableceLocalizations(IEnumerable<HotelEventoLocalization> localizations)
        {
            // The list is materialized, so later changes in the store are not reflected until a
            // new instance is loaded.
            this._localizations = localizations.ToList();
        }
        #endregion
    }
}
