namespace Binary.InHotel.Core.Entidades
{
    using System.Linq;
    using System.Threading.Tasks;
    using Binary.InHotel.Core.Database;
    using Binary.InHotel.Core.Services;
    using Newtonsoft.Json;

    /// <summary>
    /// Clase que representa la asociación entre una imagen y una ficha del hotel. Esta asociación involucra también un orden indeterminado de
    /// muestra de imágenes.
    /// <remarks>
    /// Esto permite que una imagen esté asociada a varías fichas al mismo tiempo, permitiendo un ahorro considerable de espacio en el JSON de sincronización
    /// y logrando así mayor rapidez y menor utilización de datos.
    /// A su vez, puede ordenarse la presentación de las imágenes independientemente de la ficha gracias al campo Orden, para cada asociación. Esto permite
    /// presentar de forma ordenada y adecuada las imágenes, asociando áreas de hotel con imágenes según lo estime conveniente el hotel, logrando mejor
    /// aprovechamiento de la misma imagen y presentación más ordenada y adecuada del contenido al cliente.
    /// </remarks>
    /// </summary>
    public class HotelFichaImagen : Entity
    {
        #region Constructor

        /// <summary>
        /// Constructor vacío de la clase.
        /// </summary>
        public HotelFichaImagen()
            : base()
        {
        }
        #endregion

        #region Fields

        /// <summary>
        /// Links an image to a ficha. The same image can be linked to several fichas through
        /// separate records, each with its own Orden.
        /// </summary>
        private string _hotelFichaId;

        /// <summary>
        /// Orden ranks images only within one ficha; the same image can have a different position
        /// in each ficha.
        /// </summary>
        private int _orden;

        private string _hotelImagenId;

        /// <summary>
        /// Null means the image has not been loaded, or that no image matched HotelImagenId.
        /// </summary>
        private HotelImagen _imagen;
        #endregion

        #region Properties

        /// <summary>
        /// Obtiene o establece el identificador de la ficha del hotel a la que pertenece esta asociación de imagen.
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
                // the same holds for every setter in this class.
                if (this._hotelFichaId == value)
                {
                    return;
                }

                this._hotelFichaId = value;
                this.OnPropertyChanged(this, nameof(HotelFichaId));
            }
        }

        /// <summary>
        /// Obtiene o establece el valor entero que indica el orden en que debe mostrarse esta imagen dentro de una ficha, en comparación con
        /// otras imágenes en la misma.
        /// </summary>
        public int Orden
        {
            get
            {
                return this._orden;
            }

            set
            {
                if (this._orden == value)
                {
                    return;
                }

                this._orden = value;
                this.OnPropertyChanged(this, nameof(Orden));
            }
        }

        /// <summary>
        /// Obtiene o establece el identificador de la imagen del hotel que se asociará a la ficha.
        /// </summary>
        public string HotelImagenId
        {
            get { return this._hotelImagenId; }

            set
            {
                if (this._hotelImagenId == value)
                {
                    return;
                }

                // Changing the image Id clears an image that was already loaded, so Imagen loads
                // the new one on its next read.
                this._hotelImagenId = value;
                this._imagen = null;
                this.OnPropertyChanged(this, nameof(HotelImagenId));
            }
        }

        /// <summary>
        /// Obtiene la imagen asociada a esta ficha de imagen.
        /// </summary>
        [JsonIgnore]
        public HotelImagen Imagen
        {
            get
            {
                // If no image matches, the field stays null and every later read queries the store
                // again.
                if (this._imagen == null)
                {
                    this.CargarHotelImagen();
                }

                return this._imagen;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Metodo que carga la Imagen de esta entidad, en forma síncrona.
        /// </summary>
        private void CargarHotelImagen()
        {
            // The async load runs on a pool thread and is waited on. Failures reach the caller
            // wrapped in an AggregateException.
            Task.Run(async () => await this.CargarHotelImagenAsync()).Wait();
        }

        /// <summary>
        /// Metodo que carga la Imagne de esta entidad, en forma asíncrona.
        /// </summary>
        private async Task CargarHotelImagenAsync()
        {
            var imagen = await this.TraerImagenAsync();
            this.EstableceImagen(imagen);
        }

        /// <summary>
        /// Método que efectivamente se encarga de traer la Imagen asociadas a esta entidad, en forma asíncrona.
        /// </summary>
        private async Task<HotelImagen> TraerImagenAsync()
        {
            // Ids are expected to be unique, so at most one record should match. If several match,
            // the first one the store returns is used.
            var imagenes = await ServiceLocator.GetServiceLocator().SynchronizationService.Imagenes.Where(e => e.Id == this.HotelImagenId).ToListAsync();

            // Returns null when no image has this Id.
            return imagenes.FirstOrDefault();
        }

        /// <summary>
        /// Establece la imagen de esta entidad a partir de una instancia de la misma.
        /// </summary>
        private void EstableceImagen(HotelImagen imagen)
        {
            this._imagen = imagen;
        }
        #endregion
    }
}
