/*
 * Holds one description of a Recurso in one language, keyed by RecursoId and IdiomaId.
 */
using Binary.InHotel.Core.Database;

namespace Binary.InHotel.Core.Entidades {
    public class RecursoLocalization : Entity {
        #region Fields
        string _recursoId;
        string _idiomaId;
        string _descripcion;
        #endregion

        #region Properties
        /// <summary>
        /// These setters assign without calling OnPropertyChanged, so bound views are not notified
        /// when values change.
        /// </summary>
        public string RecursoId { get { return _recursoId; } set { _recursoId = value; } }
        public string IdiomaId { get { return _idiomaId; } set { _idiomaId = value; } }
        public string Descripcion { get { return _descripcion; }  set { _descripcion = value; } }

        #endregion
    }
}
