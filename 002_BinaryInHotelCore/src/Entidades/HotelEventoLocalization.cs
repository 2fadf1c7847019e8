namespace Binary.InHotel.Core.Entidades
{
    using Binary.InHotel.Core.Database;

    /// <summary>
    /// Clase con la descripción del evento del hotel en un idioma en particular. Para cada idioma en que esté disponible la app,
    /// y para el cual se haya ingresado en la base de datos del hotel una descripción alternativa del evento, hay una instancia de esta clase.
    /// </summary>
    public class HotelEventoLocalization : Entity
    {
        #region Constructor

        /// <summary>
        /// Constructor vacío de la clase.
        /// </summary>
        public HotelEventoLocalization()
            : base()
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Holds the Id of the owning HotelEvento; HotelEvento.Localizations loads its records by
        /// this value.
        /// </summary>
        private string _hotelEventoId;
        /// <summary>
        /// There is one record per event and language. Nothing here prevents two records with the
        /// same event and language.
        /// </summary>
        private string _idiomaId;
        private string _titulo;
        private string _descripcion;
        private string _lugar;
        #endregion

        #region Properties

        /// <summary>
        /// Obtiene o establece el identificador del evento del hotel al que pertenece esta localization.
        /// </summary>
        public string HotelEventoId
        {
            // The properties of this class do not raise change notifications, unlike those of the
            // other entities, so bound views will not refresh when they are set.
            get { return this._hotelEventoId; }
            set { this._hotelEventoId = value; }
        }

        /// <summary>
        /// Obtiene o establece el identificador del idioma en que está escrita la descripción de este evento.
        /// </summary>
        public string IdiomaId
        {
            get { return this._idiomaId; }
            set { this._idiomaId = value; }
        }

        /// <summary>
        /// Obtiene o establece el título del evento del hotel en este idioma.
        /// </summary>
        public string Titulo
        {
            // Title, description and place are all in the language given by IdiomaId.
            get { return this._titulo; }
            set { this._titulo = value; }
        }

        /// <summary>
        /// Obtiene o establece la descripción del evento en este idioma.
        /// </summary>
        public string Descripcion
        {
            get { return this._descripcion; }
            set { this._descripcion = value; }
        }

        /// <summary>
        /// Obtiene o establece el lugar donde se realiza el evento.
        /// </summary>
        public string Lugar
        {
            get { return this._lugar; }
            set { this._lugar = value; }
        }
        #endregion
    }
}
