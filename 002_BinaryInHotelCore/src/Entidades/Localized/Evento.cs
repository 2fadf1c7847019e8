/*
 * Read-only view that pairs a HotelEvento with one HotelEventoLocalization through
 * LocalizedEntityBase. Event data is read from the entity, and the language Id, title, description
 * and place are read from the localization. Each read passes a fallback value to the base helpers:
 * an empty string for text, or a fixed year-1900 DateTime for FechaHora.
 */
using System;

namespace Binary.InHotel.Core.Entidades.Localized {
    public class Evento : LocalizedEntityBase<HotelEvento, HotelEventoLocalization> {

        #region Public interface
        public Evento(HotelEvento entity, HotelEventoLocalization localization) : base(entity, localization) { }
        #endregion

        #region Properties

        public string HotelId { get { return GetEntityValueOrDefault(e => e.HotelId, String.Empty); } }
        /// <summary>
        /// Callers should treat the year-1900 value as the "no date" marker rather than as a real
        /// event time.
        /// </summary>
        public DateTime FechaHora { get { return GetEntityValueOrDefault(e => e.FechaHora, new DateTime(1900, 1, 1)); } }
        public string IdiomaId { get { return GetLocalizationValueOrDefault(e => e.IdiomaId, String.Empty); } }
        public string Titulo { get { return GetLocalizationValueOrDefault(e => e.Titulo, String.Empty); } }
        public string Descripcion { get { return GetLocalizationValueOrDefault(e => e.Descripcion, String.Empty); } }
        public string Lugar { get { return GetLocalizationValueOrDefault(e => e.Lugar, String.Empty); } }
        

        #endregion
      
    }
}
