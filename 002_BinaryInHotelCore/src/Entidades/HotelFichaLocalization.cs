namespace Binary.InHotel.Core.Entidades
{
    using Binary.InHotel.Core.Database;

    /// <summary>
    /// Clase para la asociación de los textos de la ficha de un área del hotel a un idioma específico. Permite la localización de los
    /// textos de los elementos de la ficha en diferentes idiomas según el idioma seleccionado por el cliente.
    /// </summary>
    public class HotelFichaLocalization : Entity
    {
        #region Constructor

        /// <summary>
        /// Constructor vacío de la clase.
        /// </summary>
        public HotelFichaLocalization()
            : base()
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Holds the Id of the ficha whose title and description this record translates.
        /// </summary>
        private string _hotelFichaId;
        /// <summary>
        /// There is one record per ficha and language. Nothing here rejects a second record for the
        /// same pair.
        /// </summary>
        private string _idiomaId;
        private string _nombre;
        private string _descripcion;
        #endregion

        #region Properties

        /// <summary>
        /// Obtiene o establece el identificador de la ficha a la que pertenece este texto localizado.
        /// </summary>
        public string HotelFichaId
        {
            get
            {
                return this._hotelFichaId;
            }

            set
            {
                // Assigning an unchanged value returns early and raises no PropertyChanged event;
                // every setter in this class follows the same rule.
                if (this._hotelFichaId == value)
                {
                    return;
                }

                this._hotelFichaId = value;
                this.OnPropertyChanged(this, nameof(HotelFichaId));
            }
        }

        /// <summary>
        /// Obtiene o establece el identificador del idioma en el cual están escritos los textos y datos de esta entidad.
        /// </summary>
        public string IdiomaId
        {
            get
            {
                return this._idiomaId;
            }

            set
            {
                if (this._idiomaId == value)
                {
                    return;
                }

                this._idiomaId = value;
                this.OnPropertyChanged(this, nameof(IdiomaId));
            }
        }

        /// <summary>
        /// Obtiene o establece el texto que sirve como título a la ficha del área, en el idioma establecido en IdiomaId.
        /// </summary>
        public string Nombre
        {
            // Nombre is the ficha's title and Descripcion its main text, both in the language
            // given by IdiomaId.
            get
            {
                return this._nombre;
            }

            set
            {
                if (this._nombre == value)
                {
                    return;
                }

                this._nombre = value;
                this.OnPropertyChanged(this, nameof(Nombre));
            }
        }

        /// <summary>
        /// Obtiene o establece el texto que sirve de descripción principal a la ficha del área, en el idioma establecido en IdiomaId.
        /// </summary>
        public string Descripcion
        {
            get
            {
                return this._descripcion;
            }

            set
            {
                if (this._descripcion == value)
                {
                    return;
                }

                this._descripcion = value;
                this.OnPropertyChanged(this, nameof(Descripcion));
            }
        }
        #endregion
    }
}
