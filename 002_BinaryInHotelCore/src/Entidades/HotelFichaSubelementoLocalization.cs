/*
 * Stores the name of one HotelFichaSubelemento in one language, keyed by HotelFichaSubelementoId
 * and IdiomaId; setters notify only on a real change.
 */
using Binary.InHotel.Core.Database;

namespace Binary.InHotel.Core.Entidades {
    public class HotelFichaSubelementoLocalization : Entity {

        #region Fields
        string _hotelFichaSubelementoId;
        string _idiomaId;
        string _nombre;
        #endregion

        #region Properties
        /// <summary>
        /// Plain auto-property, so assigning it raises no notification and does not update
        /// HotelFichaSubelementoId.
        /// </summary>
        public HotelFichaSubelemento Subelemento { get; set; }
        public string HotelFichaSubelementoId { get { return _hotelFichaSubelementoId; } set { if (_hotelFichaSubelementoId != value) { _hotelFichaSubelementoId = value; OnPropertyChanged(this, "HotelFichaSubelementoId"); } } }
        public string IdiomaId { get { return _idiomaId; } set { if (_idiomaId != value) { _idiomaId = value; OnPropertyChanged(this, "IdiomaId"); } } }
        public string Nombre { get { return _nombre; } set { if (_nombre != value) { _nombre = value; OnPropertyChanged(this, "Nombre"); } } }
        #endregion
    }
}
