namespace Binary.InHotel.Core.Entidades
{
    using Binary.InHotel.Core.Database;

    /// <summary>
    /// Clase donde se guardan los textos del título de un elemento de una ficha en un idioma determinado, y la extensión del texto dentro del
    /// elemento. La ficha de un elemento por tanto puede tener tantas instancias de esta clase, como idiomas tenga el hotel, aunque no es
    /// requerido que estén localizadas todas las fichas a todos los idiomas.
    /// </summary>
    public class HotelFichaElementoLocalization : Entity
    {
        #region Constructor

        /// <summary>
        /// Constructor vacío de la clase.
        /// </summary>
        public HotelFichaElementoLocalization()
            : base()
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Holds the Id of the owning HotelFichaElemento; HotelFichaElemento.Localizations loads
        /// its records by this value.
        /// </summary>
        private string _hotelFichaElementoId;
        /// <summary>
        /// There is one record per element and language. Not every element needs a record for every
        /// language, so a lookup by language may find none.
        /// </summary>
        private string _idiomaId;
        /// <summary>
        /// Nombre is the element's title and Contenido its main text, both in the language given by
        /// IdiomaId.
        /// </summary>
        private string _nombre;
        private string _contenido;
        #endregion

        #region Properties

        /// <summary>
        /// Obtiene o establece el identificador del elemento de la ficha, a la cual pertenece este texto localizado.
        /// </summary>
        public string HotelFichaElementoId
        {
            get { return this._hotelFichaElementoId; }

            set
            {
                // Assigning an unchanged value returns early and raises no PropertyChanged event;
                // the same rule applies to every setter in this class.
                if (this._hotelFichaElementoId == value)
                {
                    return;
                }

                this._hotelFichaElementoId = value;
                this.OnPropertyChanged(this, nameof(HotelFichaElementoId));
            }
        }

        /// <summary>
        /// Obtiene o establece el identificador del idioma en el cual están escritos los textos y datos de esta entidad.
        /// </summary>
        public string IdiomaId
        {
            get { return this._idiomaId; }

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
        /// Obtiene o establece el texto que sirve como título a este elemento del área, en el idioma establecido en IdiomaId.
        /// </summary>
        public string Nombre
        {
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
        /// Obtiene o establece el texto con la descripción principal de este elemento en el área, en el idioma establecido en IdiomaId.
        /// </summary>
        public string Contenido
        {
            get
            {
                return this._contenido;
            }

            set
            {
                if (this._contenido == value)
                {
                    return;
                }

                this._contenido = value;
                this.OnPropertyChanged(this, nameof(Contenido));
            }
        }
        #endregion
    }
}
