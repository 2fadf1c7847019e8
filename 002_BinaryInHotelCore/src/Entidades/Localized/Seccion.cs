/*
 * Localized view of a hotel section: order, flags and icon type come from the section record, and
 * the name comes from one language's localization. Its sheets are built lazily from the record's
 * sheets, each paired with the localization for the language selected at first access, and then
 * cached. The cache can also be replaced directly through the setter.
 */
using System.Collections.Generic;
using System.Linq;
using Binary.InHotel.Core.Entidades;
using Binary.InHotel.Core.Services;

namespace Binary.InHotel.Core.Entidades.Localized
{
    public class Seccion : LocalizedEntityBase<HotelSeccion, HotelSeccionLocalization>
    {
        /// <summary>
        /// Cache for Fichas; null means it is rebuilt on the next read.
        /// </summary>
        private ICollection<Ficha> _fichas;

        public Seccion()
            : base(new HotelSeccion(), new HotelSeccionLocalization())
        {
        }

        public Seccion(HotelSeccion entity, HotelSeccionLocalization localization)
            : base(entity, localization)
        {
        }

        public string HotelId
        {
            get
            {
                return this.GetEntityValueOrDefault(e => e.HotelId, string.Empty);
            }
        }

        public int Orden
        {
            get
            {
                return this.GetEntityValueOrDefault(e => e.Orden, 0);
            }
        }

        public bool Activo
        {
            get
            {
                return this.GetEntityValueOrDefault(e => e.Activo, false);
            }
        }

        public bool Obligatorio
        {
            get
            {
                return this.GetEntityValueOrDefault(e => e.Obligatorio, false);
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

        public Secciones TipoIcono
        {
            get
            {
                return this.GetEntityValueOrDefault(e => e.TipoIcono, Secciones.NoDefinido);
            }

            set
            {
                this.SetEntityValue(e => e.TipoIcono = value);
            }
        }

        public ICollection<Ficha> Fichas
        {
            get
            {
                // Assigning null through the setter clears the cache, so the next read rebuilds it
                // from the record using the language selected at that time.
                if (_fichas == null)
                {
                    this.CargarFichas();
                }

                return _fichas;
            }

            set
            {
                _fichas = value;
            }
        }

        private void CargarFichas()
        {
            IConfigurationService configurationService = ServiceLocator.GetServiceLocator().ConfigurationService;
            string codigoIdioma = configurationService.IdiomaSeleccionado;
            // Unlike the element's subelements, no Activo filter is applied here, so inactive
            // sheets are included. A sheet with no localization in the selected language is paired
            // with a null localization.
            _fichas = _entity.Fichas.Select(e => new Ficha(e, e.Localizations.FirstOrDefault(l => l.IdiomaId == codigoIdioma))).ToList();
        }
    }
}
