/*
 * Describes one language the app offers, with a display name, a sort order and a flag marking it
 * as the default. Setters notify only on real changes.
 */
using Binary.InHotel.Core;
using Binary.InHotel.Core.Database;

namespace Binary.InHotel.Core.Entidades {
    public class Idioma : Entity {

        #region Fields

        private string _nombre;
        private int _orden;
        private bool _predeterminado;

        #endregion

        #region Properties

        public string Nombre { get { return _nombre; } set { if (_nombre != value) { _nombre = value; OnPropertyChanged(this, "Nombre"); } } }
        public int Orden { get { return _orden; } set { if (_orden != value) { _orden = value; OnPropertyChanged(this, "Orden"); } } }
        /// <summary>
        /// Nothing here stops several languages from having Predeterminado set to true at once.
        /// </summary>
        public bool Predeterminado { get { return _predeterminado; } set { if (_predeterminado != value) { _predeterminado = value; OnPropertyChanged(this, "Predeterminado"); } } }
        #endregion
    }
}
