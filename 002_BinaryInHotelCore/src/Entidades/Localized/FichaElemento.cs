/*
 * Localized view of a sheet element that wraps an element record and one of its localizations.
 * Plain fields are read from the record and text fields from the localization, with defaults when
 * either part is missing. Its subelements are built on first access from the record's active
 * subelements. Each is paired with the localization that matches the language selected in the
 * configuration service at that moment, and the result is then cached.
 */
using System.Collections.Generic;
using System.Linq;
using Binary.InHotel.Core.Entidades;
using Binary.InHotel.Core.Entidades.Localized;
using Binary.InHotel.Core.Services;

namespace Binary.InHotel.Core.Entidades.Localized
{
    public class FichaElemento : LocalizedEntityBase<HotelFichaElemento, HotelFichaElementoLocalization>
    {
        /// <summary>
        /// Cache for Subelementos; null means it has not been built yet.
        /// </summary>
        private ICollection<FichaSubelemento> _subelementos;

        /// <summary>
        /// Starts with a fresh empty record and localization, so the setters have objects to write
        /// into.
        /// </summary>
        public FichaElemento()
            : base(new HotelFichaElemento(), new HotelFichaElementoLocalization())
        {
        }

        public FichaElemento(HotelFichaElemento entity, HotelFichaElementoLocalization localization)
            : base(entity, localization)
        {
        }

        public string HotelFichaId
        {
            get
            {
                return this.GetEntityValueOrDefault(e => e.HotelFichaId, string.Empty);
            }
        }

        public int Orden
        {
            get
            {
                return this.GetEntityValueOrDefault(e => e.Orden, 0);
            }
        }

        public FichaElementos TipoIcono
        {
            get
            {
                return this.GetEntityValueOrDefault(e => e.TipoIcono, FichaElementos.NoDefinido);
            }

            set
            {
                this.SetEntityValue(e => e.TipoIcono = value);
            }
        }

        public string IdiomaId
        {
            get
            {
                return this.GetLocalizationValueOrDefault(e => e.IdiomaId, string.Empty);
            }
        }

        public string Nombre
        {
            get
            {
                return this.GetLocalizationValueOrDefault(e => e.Nombre, string.Empty);
            }

            set
            {
                this.SetLocalizationValue(e => e.Nombre = value);
            }
        }

        public string Contenido
        {
            get
            {
                return this.GetLocalizationValueOrDefault(e => e.Contenido, string.Empty);
            }

            set
            {
                this.SetLocalizationValue(e => e.Contenido = value);
            }
        }

        public ICollection<FichaSubelemento> Subelementos
        {
            get
            {
                // The list is built once, so later changes to the selected language or to the
                // record's subelements are not reflected in the cached list.
                if (_subelementos == null)
                {
                    this.CargarSubelementos();
                }

                return _subelementos;
            }
        }

        private void CargarSubelementos()
        {
			IConfigurationService configurationService = ServiceLocator.GetServiceLocator().ConfigurationService;
			string codigoIdioma = configurationService.IdiomaSeleccionado;
            // A subelement with no localization in the selected language is paired with a null
            // localization, so its text properties return empty strings. ToList makes a separate
            // list, so adding to or removing from Subelementos leaves the record's collection
            // untouched.
            _subelementos = _entity.Subelementos.Where(e => e.Activo).Select(e => new FichaSubelemento(e, e.Localizations.FirstOrDefault(l => l.IdiomaId == codigoIdioma))).ToList();
        }
    }
}
