namespace Binary.InHotel.Core.Entidades
{
    using System;
    using Binary.InHotel.Core.Database;

    /// <summary>
    /// Clase que representa una experiencia asociada a un hotel.
    /// </summary>
    public class HotelExperiencia : Entity
    {
        #region Constructor

        /// <summary>
        /// Constructor vacío de la clase.
        /// </summary>
        public HotelExperiencia()
            : base()
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Each setter in this class returns early when the value is unchanged, so assigning the
        /// same value raises no PropertyChanged event.
        /// </summary>
        private string _hotelId;
        private string _idiomaId;
        private string _nombreCliente;
        private string _comentario;
        /// <summary>
        /// The rating is stored as given; no range is enforced here.
        /// </summary>
        private int _calificacion;
        /// <summary>
        /// Moderado and Aprobado are set independently; nothing here keeps Aprobado false while
        /// Moderado is false.
        /// </summary>
        private bool _moderado;
        private bool _aprobado;
        /// <summary>
        /// DateTime equality compares ticks only, so a value that differs only in Kind counts as
        /// unchanged and raises no notification.
        /// </summary>
        private DateTime _fecha;
        #endregion

        #region Properties

        /// <summary>
        /// Obtiene o establece el identificador del hotel al que pertenece esta experiencia.
        /// </summary>
        public string HotelId
        {
            get
            {
                return this._hotelId;
            }

            set
            {
                if (this._hotelId == value)
                {
                    return;
                }

                this._hotelId = value;
                // nameof keeps the notified name in step with the property if it is renamed.
                this.OnPropertyChanged(this, nameof(HotelId));
            }
        }

        /// <summary>
        /// Obtiene o establece el identificador del idioma en el cual esta escrita la experiencia.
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
        /// Nombre del cliente que realizó y describió la experiencia.
        /// </summary>
        public string NombreCliente
        {
            get
            {
                return this._nombreCliente;
            }

            set
            {
                if (this._nombreCliente == value)
                {
                    return;
                }

                this._nombreCliente = value;
                this.OnPropertyChanged(this, nameof(NombreCliente));
            }
        }

        /// <summary>
        /// Comentario con la descripción de la experiencia realizada por el cliente.
        /// </summary>
        public string Comentario
        {
            get
            {
                return this._comentario;
            }

            set
            {
                if (this._comentario == value)
                {
                    return;
                }

                this._comentario = value;
                this.OnPropertyChanged(this, nameof(Comentario));
            }
        }

        /// <summary>
        /// Calificación dada por el cliente a su experiencia.
        /// </summary>
        public int Calificacion
        {
            get
            {
                return this._calificacion;
            }

            set
            {
                if (this._calificacion == value)
                {
                    return;
                }

                this._calificacion = value;
                this.OnPropertyChanged(this, nameof(Calificacion));
            }
        }

        /// <summary>
        /// Booleano que indica si la experiencia ha sido ya moderada o no.
        /// </summary>
        public bool Moderado
        {
            get
            {
                return this._moderado;
            }

            set
            {
                if (this._moderado == value)
                {
                    return;
                }

                this._moderado = value;
                this.OnPropertyChanged(this, nameof(Moderado));
            }
        }

        /// <summary>
        /// Booleano que indica si la experiencia ha sido o no aprobada en su moderacion.
        /// </summary>
        public bool Aprobado
        {
            get
            {
                return this._aprobado;
            }

            set
            {
                if (this._aprobado == value)
                {
                    return;
                }

                this._aprobado = value;
                this.OnPropertyChanged(this, nameof(Aprobado));
            }
        }

        /// <summary>
        /// Fecha y hora en que se realizó la experiencia.
        /// </summary>
        public DateTime Fecha
        {
            get
            {
                return this._fecha;
            }

            set
            {
                if (this._fecha == value)
                {
                    return;
                }

                this._fecha = value;
                this.OnPropertyChanged(this, nameof(Fecha));
            }
        }
        #endregion
    }
}
