/*
 * Localized view of a subelement within a sheet element. It combines its record (parent element
 * id, order, icon type) with one language's localization (language id, name); a missing part
 * yields defaults on read and ignores writes.
 */
using Binary.InHotel.Core.Entidades;

namespace Binary.InHotel.Core.Entidades.Localized
{
    public class FichaSubelemento : LocalizedEntityBase<HotelFichaSubelemento, HotelFichaSubelementoLocalization>
    {
        /// <summary>
        /// Starts with a fresh empty record and localization, so the setters have objects to write
        /// into.
        /// </summary>
        public FichaSubelemento()
            : base(new HotelFichaSubelemento(), new HotelFichaSubelementoLocalization())
        {
        }

        public FichaSubelemento(HotelFichaSubelemento entity, HotelFichaSubelementoLocalization localization)
            : base(entity, localization)
        {
        }

        public string HotelFichaElementoId
        {
            get
            {
                return this.GetEntityValueOrDefault(e => e.HotelFichaElementoId, string.Empty);
            }

            set
            {
                // Writes only to the wrapped record; when the record was given as null the value
                // is dropped and the getter keeps returning an empty string.
                this.SetEntityValue(e => e.HotelFichaElementoId = value);
            }
        }

        public int Orden
        {
            get
            {
                return this.GetEntityValueOrDefault(e => e.Orden, 0);
            }
        }

        public FichaSubelementos TipoIcono
        {
            get
            {
                // The NoDefinido fallback applies only when no record is wrapped; otherwise the
                // record's value is returned as it is.
                return this.GetEntityValueOrDefault(e => e.TipoIcono, FichaSubelementos.NoDefinido);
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
    }
}
