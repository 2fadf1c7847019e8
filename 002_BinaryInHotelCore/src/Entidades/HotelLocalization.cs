/*
 * Carries all the language-dependent text of one hotel for one language, linked by HotelId and
 * IdiomaId. This covers descriptive information, contact details, social and web links, and a shop
 * description, plus an Activo flag. Each property follows the same pattern: the setter compares
 * with the stored value and calls OnPropertyChanged with the property's name only when the value
 * differs. Nothing here validates, trims or loads related data.
 */
using Binary.InHotel.Core.Database;

namespace Binary.InHotel.Core.Entidades {
    public class HotelLocalization : Entity {

        #region Fields
        /// <summary>
        /// Hotel and language identifiers of this row. The class does not check that they refer to
        /// existing records.
        /// </summary>
        string _hotelId;
        string _idiomaId;
        bool _activo;
        /// <summary>
        /// Free-text information blocks shown for the hotel in this language. They stay null until
        /// assigned.
        /// </summary>
        string _informacionDescripcion;
        string _informacionHorarios;
        string _informacionContacto;
        /// <summary>
        /// Contact details held as plain strings, with no format checks on the phone number, email
        /// or web address.
        /// </summary>
        string _contactoDireccion;
        string _contactoTelefono;
        string _contactoEmail;
        string _contactoHorario;
        string _contactoWeb;
        /// <summary>
        /// External profile links stored as raw strings. Nothing here checks that they are
        /// well-formed URLs.
        /// </summary>
        string _urlFacebook;
        string _urlTwitter;
        string _urlGooglePlus;
        string _urlYoutube;
        string _urlTripAdvisor;
        string _urlWeb;
        /// <summary>
        /// Description of the hotel's shop in this language.
        /// </summary>
        string _tiendaDescripcion;       
        #endregion

        #region Properties
        /// <summary>
        /// The name literal passed to OnPropertyChanged must match the property name, so renaming a
        /// property means editing its string too. Assigning an equal value, including null over
        /// null, raises no notification.
        /// </summary>
        public string HotelId { get { return _hotelId; } set { if (_hotelId != value) { _hotelId = value; OnPropertyChanged(this, "HotelId"); } } }
        public string IdiomaId { get { return _idiomaId; } set { if (_idiomaId != value) { _idiomaId = value; OnPropertyChanged(this, "IdiomaId"); } } }
        /// <summary>
        /// Flag on this language row. It is independent of Idioma.Predeterminado and nothing here
        /// ties the two together.
        /// </summary>
        public bool Activo { get { return _activo; } set { if (_activo != value) { _activo = value; OnPropertyChanged(this, "Activo"); } } }
        public string InformacionDescripcion { get { return _informacionDescripcion; } set { if (_informacionDescripcion != value) { _informacionDescripcion = value; OnPropertyChanged(this, "InformacionDescripcion"); } } }
        public string InformacionHorarios { get { return _informacionHorarios; } set { if (_informacionHorarios != value) { _informacionHorarios = value; OnPropertyChanged(this, "InformacionHorarios"); } } }
        public string InformacionContacto { get { return _informacionContacto; } set { if (_informacionContacto != value) { _informacionContacto = value; OnPropertyChanged(this, "InformacionContacto"); } } }
        public string ContactoDireccion { get { return _contactoDireccion; } set { if (_contactoDireccion != value) { _contactoDireccion = value; OnPropertyChanged(this, "ContactoDireccion"); } } }
        public string ContactoTelefono { get { return _contactoTelefono; } set { if (_contactoTelefono != value) { _contactoTelefono = value; OnPropertyChanged(this, "ContactoTelefono"); } } }
        public string ContactoEmail { get { return _contactoEmail; } set { if (_contactoEmail != value) { _contactoEmail = value; OnPropertyChanged(this, "ContactoEmail"); } } }
        public string ContactoHorario { get { return _contactoHorario; } set { if (_contactoHorario != value) { _contactoHorario = value; OnPropertyChanged(this, "ContactoHorario"); } } }
        public string ContactoWeb { get { return _contactoWeb; } set { if (_contactoWeb != value) { _contactoWeb = value; OnPropertyChanged(this, "ContactoWeb"); } } }
        public string UrlFacebook { get { return _urlFacebook; } set { if (_urlFacebook != value) { _urlFacebook = value; OnPropertyChanged(this, "UrlFacebook"); } } }
        public string UrlTwitter { get { return _urlTwitter; } set { if (_urlTwitter != value) { _urlTwitter = value; OnPropertyChanged(this, "UrlTwitter"); } } }
        public string UrlGooglePlus { get { return _urlGooglePlus; } set { if (_urlGooglePlus != value) { _urlGooglePlus = value; OnPropertyChanged(this, "UrlGooglePlus"); } } }
        public string UrlYoutube { get { return _urlYoutube; } set { if (_urlYoutube != value) { _urlYoutube = value; OnPropertyChanged(this, "UrlYoutube"); } } }
        public string UrlTripAdvisor { get { return _urlTripAdvisor; } set { if (_urlTripAdvisor != value) { _urlTripAdvisor = value; OnPropertyChanged(this, "UrlTripAdvisor"); } } }
        public string UrlWeb { get { return _urlWeb; } set { if (_urlWeb != value) { _urlWeb = value; OnPropertyChanged(this, "UrlWeb"); } } }
        /// <summary>
        /// Last property following the same guarded-notify pattern. Any new field added to this
        /// class should copy it so that bindings see its updates.
        /// </summary>
        public string TiendaDescripcion { get { return _tiendaDescripcion; } set { if (_tiendaDescripcion != value) { _tiendaDescripcion = value; OnPropertyChanged(this, "TiendaDescripcion"); } } }
        #endregion

    }
}
