/*
 * Stores the name of one hotel section in one language. It holds both the language Id and an
 * optional Idioma reference, and notifies on each real change.
 */
using Binary.InHotel.Core.Database;

namespace Binary.InHotel.Core.Entidades {
    public class HotelSeccionLocalization : Entity {

        #region Fields

        string _hotelSeccionId;
        string _idiomaId;              
        Idioma _idioma;
        string _nombre;
        #endregion

        #region Properties
        
        public string HotelSeccionId { get { return _hotelSeccionId; } set { if (_hotelSeccionId != value) { _hotelSeccionId = value; OnPropertyChanged(this, "HotelSeccionId"); } } }
        public string IdiomaId { get { return _idiomaId; } set { if (_idiomaId != value) { _idiomaId = value; OnPropertyChanged(this, "IdiomaId"); } } }
        /// <summary>
        /// Setting Idioma does not update IdiomaId, and setting IdiomaId does not update Idioma.
        /// Callers must keep the two consistent.
        /// </summary>
        public Idioma Idioma { get { return _idioma; } set { if (_idioma != value) { _idioma = value; OnPropertyChanged(this, "Idioma"); } } }
        public string Nombre { get { return _nombre; } set { if (_nombre != value) { _nombre = value; OnPropertyChanged(this, "Nombre"); } } }
        #endregion
    }
}
