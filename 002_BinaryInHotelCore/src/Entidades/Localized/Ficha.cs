/*
 * Presents a HotelFicha merged with one HotelFichaLocalization, exposing entity fields and
 * localized text with fallbacks. HotelSeccionId, Nombre and Descripcion also write back through
 * the base setters. Its Elementos are built on first read by pairing each of the entity's elements
 * with the localization for the currently selected language. The result is cached, so a later
 * language change needs a new Ficha.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Binary.InHotel.Core.Services;

namespace Binary.InHotel.Core.Entidades.Localized {
    public class Ficha : LocalizedEntityBase<HotelFicha, HotelFichaLocalization> {

        #region Fields
        IList<FichaElemento> _elementos;
        #endregion

        #region Public interface
        
        /// <summary>
        /// Wraps a fresh empty entity and localization so the setters always have objects to write
        /// into.
        /// </summary>
        public Ficha() : base(new HotelFicha(), new HotelFichaLocalization()) { }
        public Ficha(HotelFicha entity, HotelFichaLocalization localization) : base(entity, localization) { }
        #endregion

        #region Properties

        public string HotelId { get { return GetEntityValueOrDefault(e => e.HotelId, String.Empty); } }
        public int Orden { get { return GetEntityValueOrDefault(e => e.Orden, 0); } }
        public string HotelSeccionId { get { return GetEntityValueOrDefault(e => e.HotelSeccionId, String.Empty); } set { SetEntityValue(e => e.HotelSeccionId = value); } }
        public string Nombre { get { return GetLocalizationValueOrDefault(e => e.Nombre, String.Empty); } set { SetLocalizationValue(e => e.Nombre = value); } }
        public string Descripcion { get { return GetLocalizationValueOrDefault(e => e.Descripcion, String.Empty); } set { SetLocalizationValue(e => e.Descripcion = value); } }
        /// <summary>
        /// Read straight from _entity without a fallback, so it reflects whatever Imagenes the
        /// underlying HotelFicha returns.
        /// </summary>
        public IList<HotelFichaImagen> Imagenes { get { return _entity.Imagenes; } }
        public IList<FichaElemento> Elementos { get { if (_elementos == null) { CargarElementos(); } return _elementos; } }
        #endregion

        /// <summary>
        /// Reads IdiomaSeleccionado once, then wraps every entity element in a FichaElemento
        /// together with the first localization whose IdiomaId equals that code. An element with no
        /// match gets a null localization and relies on FichaElemento's own handling.
        /// </summary>
        void CargarElementos()
        {
            var configuration = ServiceLocator.GetServiceLocator().ConfigurationService;
            string codigoIdioma = configuration.IdiomaSeleccionado;

            _elementos = _entity.Elementos.Select(e => new FichaElemento(e, e.Localizations.FirstOrDefault(l => l.IdiomaId == codigoIdioma))).ToList();
        }
    }
}
