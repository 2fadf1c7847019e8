/*
 * Reads hotel content from the tables exposed by a SynchronizationService and pairs base records
 * with their rows for the currently selected language. Single lookups fetch the record by id, then
 * the localization row whose IdiomaId equals the language code and whose foreign key matches, and
 * wrap both in a Localized type. List lookups load every localization for the language once, then
 * attach to each record the first row that points at its Id. Languages and experiences come back
 * as raw records without localization. A positive cantidadTraer caps the number of results, and
 * zero or less means no cap.
 */
using Microsoft.WindowsAzure.MobileServices;
using Binary.InHotel.Core.Database;
using Binary.InHotel.Core.Entidades;
using Binary.InHotel.Core.Entidades.Localized;
using Binary.InHotel.Core.Services;
using Microsoft.WindowsAzure.MobileServices.Sync;
using System;
using System.Collections.Generic;
using System.Linq;
using Hotel = Binary.InHotel.Core.Entidades.Localized.Hotel;
using Recurso = Binary.InHotel.Core.Entidades.Localized.Recurso;

namespace Binary.InHotel.Core.Azure
{
    public class Queries
    {
        /// <summary>
        /// Set once in the constructor and shared by every query below.
        /// </summary>
        private SynchronizationService _mobileService;
        public SynchronizationService MobileService { get { return _mobileService; } }


        /// <summary>
        /// Rejects a null service up front, so no query method has to check it.
        /// </summary>
        public Queries(SynchronizationService synchronizationService)
        {
            if (synchronizationService == null)
                throw new ArgumentNullException("synchronizationService", "mobileService es null.");

            _mobileService = synchronizationService;
        }

        #region Evento

        public Evento TraerEvento(string idEvento)
        {
            string codigoIdioma = TraerCodigoIdioma();

            // The record and its localization are two separate queries. Either one may come back
            // null, and both are passed to Evento as they are.
            var r = _mobileService.Eventos.Where(e => e.Id == idEvento).FirstOrDefault();
            var l = _mobileService.EventoLocalizations.Where(e => e.IdiomaId == codigoIdioma).Where(e => e.HotelEventoId == idEvento).FirstOrDefault();

            return new Evento(r, l);
        }

        public Evento TraerEventoSiguiente(Evento evento)
        {
            if (evento == null)
                throw new ArgumentNullException("evento", "evento is null.");

            string codigoIdioma = TraerCodigoIdioma();

            // Events at the same FechaHora are taken in Id order, so another event at the same
            // FechaHora counts as the next one only when its Id comes after, and stepping passes
            // each event once.
            var r = _mobileService.Eventos.Where(e => e.FechaHora >= evento.FechaHora).ToEnumerable()
                .Where(e => e.FechaHora > evento.FechaHora || string.CompareOrdinal(e.Id, evento.Id) > 0)
                .OrderBy(e => e.FechaHora).ThenBy(e => e.Id, StringComparer.Ordinal).FirstOrDefault();
            // When no later event exists, r is null and r.Id cannot be read, so a fixed empty id
            // is used to build the localization query instead.
            var id = (r != null ? r.Id : "");
            var l = _mobileService.EventoLocalizations.Where(e => e.IdiomaId == codigoIdioma).Where(e => e.HotelEventoId == id).FirstOrDefault();

            return new Evento(r, l);
        }

        public Evento TraerEventoSiguiente(DateTime horaConsultar)
        {
            string codigoIdioma = TraerCodigoIdioma();

            // The bound is inclusive and ties on FechaHora have no further ordering, so any of the
            // events at exactly horaConsultar may be returned.
            var r = _mobileService.Eventos.Where(e => e.FechaHora >= horaConsultar).OrderBy(e => e.FechaHora).FirstOrDefault();
            var id = (r != null ? r.Id : "");
            var l = _mobileService.EventoLocalizations.Where(e => e.IdiomaId == codigoIdioma).Where(e => e.HotelEventoId == id).FirstOrDefault();

            return new Evento(r, l);
        }

        public IEnumerable<Evento> TraerEventos(DateTime dia, int cantidadTraer = 0)
        {
            var desdeFecha = dia.Date;
            // Covers one calendar day. Any time on a given day becomes midnight to 23:59:59 of
            // that same day.
            var hastaFecha = new DateTime(dia.Year, dia.Month, dia.Day, 23, 59, 59);
            return TraerEventos(desdeFecha, hastaFecha, cantidadTraer);
        }

        public IEnumerable<Evento> TraerEventos(DateTime desdeFecha, DateTime hastaFecha, int cantidadTraer = 0)
        {
            string codigoIdioma = TraerCodigoIdioma();

            IMobileServiceTableQuery<HotelEvento> query = _mobileService.Eventos
                .Where(e => e.FechaHora >= desdeFecha)
                .Where(e => e.FechaHora <= hastaFecha)
                .OrderBy(e => e.FechaHora);

            // Take runs after the ascending sort, so a cap of 3 keeps the three earliest events in
            // the range.
            if (cantidadTraer > 0)
                query = query.Take(cantidadTraer);

            var localizaciones = _mobileService.EventoLocalizations.Where(e => e.IdiomaId == codigoIdioma).ToEnumerable();
            // The localizations are matched in memory by HotelEventoId. An event without a row for
            // the language gets a null localization. ToList builds the whole list before it is
            // returned.
            return query.ToEnumerable().Select(r => new Evento(r, localizaciones.FirstOrDefault(l => l.HotelEventoId == r.Id))).ToList();
        }
        #endregion

        #region Ficha

        public Ficha TraerFicha(string identificador)
        {
            string codigoIdioma = TraerCodigoIdioma();

            var hotelFicha = _mobileService.Fichas.Where(e => e.Id == identificador).FirstOrDefault();
            var hotelFichaLocalization = _mobileService.FichaLocalizations.Where(e => e.IdiomaId == codigoIdioma).Where(e => e.HotelFichaId == identificador).FirstOrDefault();

            return new Ficha(hotelFicha, hotelFichaLocalization);
        }

        public IEnumerable<Ficha> TraerFichas()
        {
            string codigoIdioma = TraerCodigoIdioma();

            var localizaciones = _mobileService.FichaLocalizations.Where(e => e.IdiomaId == codigoIdioma).ToEnumerable();
            // Every ficha is returned in Orden order. Unlike TraerSecciones, no hotel or active
            // filter is applied.
            return _mobileService.Fichas.OrderBy(e => e.Orden).ToEnumerable()
                .Select(r => new Ficha(r, localizaciones.FirstOrDefault(l => l.HotelFichaId == r.Id))).ToList();
        }
        #endregion

        #region FichaElemento

        public FichaElemento TraerFichaElemento(string identificador)
        {
            string codigoIdioma = TraerCodigoIdioma();

            // Looks up the element and its localization by the same identifier, in the same way as
            // TraerFicha.
            var hotelFichaElemento = _mobileService.FichaElementos.Where(t => t.Id == identificador).FirstOrDefault();
            var hotelFichaElementoLocalization = _mobileService.FichaElementoLocalizations.Where(e => e.IdiomaId == codigoIdioma).Where(e => e.HotelFichaElementoId == identificador).FirstOrDefault();

            return new FichaElemento(hotelFichaElemento, hotelFichaElementoLocalization);
        }
        #endregion

        #region FichaSubelemento

        public FichaSubelemento TraerFichaElementoSubelemento(string identificador)
        {
            string codigoIdioma = TraerCodigoIdioma();

            // The localization is matched through HotelFichaSubelementoId, using the identifier
            // passed in.
            var hotelFichaSubelemento = _mobileService.FichaSubelementos.Where(t => t.Id == identificador).FirstOrDefault();
            var hotelFichaSubelementoLocalization = _mobileService.FichaSubelementoLocalizations.Where(e => e.IdiomaId == codigoIdioma).Where(e => e.HotelFichaSubelementoId == identificador).FirstOrDefault();

            return new FichaSubelemento(hotelFichaSubelemento, hotelFichaSubelementoLocalization);
        }
        #endregion

        #region Hotel

        public Hotel TraerHotel()
        {
            // The hotel id comes from configuration, so this always returns the configured hotel.
            string hotelId = ServiceLocator.GetServiceLocator().ConfigurationService.IdentificadorHotel;
            return TraerHotel(hotelId);
        }

        public Hotel TraerHotel(string hotelId)
        {
            string codigoIdioma = TraerCodigoIdioma();

            var r = _mobileService.Hoteles.Where(e => e.Id == hotelId).FirstOrDefault();
            var l = _mobileService.HotelLocalizations.Where(e => e.IdiomaId == codigoIdioma).Where(e => e.HotelId == hotelId).FirstOrDefault();

            return new Hotel(r, l);
        }
        #endregion

        #region Idioma

        public Idioma TraerIdioma(string codigo)
        {
            // Returns the raw Idioma, or null when no language has that code.
            return _mobileService.Idiomas.Where(t => t.Id == codigo).FirstOrDefault();
        }

        public IEnumerable<Idioma> TraerIdiomas(int cantidadTraer = 0)
        {
            var query = _mobileService.Idiomas;
            // No ordering is applied here, so with a cap the languages kept depend on the order
            // the store returns them in.
            if (cantidadTraer > 0)
                return query.Take(cantidadTraer).ToEnumerable();
            return query.ToEnumerable();
        }

        public IEnumerable<Idioma> BuscarIdiomas(string busquedaTodosLosCampos, int cantidadTraer)
        {
            // Substring match on either the code or the name. Unlike the other list methods,
            // cantidadTraer has no default, but values of zero or less still mean no cap.
            var query = _mobileService.Idiomas.Where(e => e.Id.Contains(busquedaTodosLosCampos)
                                                          || e.Nombre.Contains(busquedaTodosLosCampos));
            if (cantidadTraer > 0)
                return query.Take(cantidadTraer).ToEnumerable();
            return query.ToEnumerable();
        }

        public IEnumerable<Idioma> TraerIdiomasDisponiblesHotel()
        {
            // Returns all languages sorted by Orden. No hotel filter is applied, despite the
            // method name.
            return _mobileService.Idiomas.OrderBy(e => e.Orden).ToEnumerable();
        }
        #endregion

        #region Seccion

        public Seccion TraerSeccion(string idSeccion)
        {
            string codigoIdioma = TraerCodigoIdioma();

            // Lookup by Id ignores HotelId and Activo, so an inactive section or one from another
            // hotel can still be returned. The OrderBy has no effect on a single-id match.
            var r = _mobileService.Secciones.OrderBy(e => e.Orden).Where(e => e.Id == idSeccion).FirstOrDefault();
            var l = _mobileService.SeccionLocalizations.Where(e => e.IdiomaId == codigoIdioma).Where(e => e.HotelSeccionId == idSeccion).FirstOrDefault();

            return new Seccion(r, l);
        }

        public IEnumerable<Seccion> TraerSecciones()
        {
            string codigoIdioma = TraerCodigoIdioma();
            string hotelId = ServiceLocator.GetServiceLocator().ConfigurationService.IdentificadorHotel;

            var localizaciones = _mobileService.SeccionLocalizations.Where(e => e.IdiomaId == codigoIdioma).ToEnumerable();
            // Only active sections of the configured hotel are returned, in Orden order, each with
            // its localization or null.
            return _mobileService.Secciones.Where(e => e.HotelId == hotelId && e.Activo).OrderBy(e => e.Orden).ToEnumerable()
                .Select(r => new Seccion(r, localizaciones.FirstOrDefault(l => l.HotelSeccionId == r.Id))).ToList();
        }
        #endregion

        #region Experiencia

        public HotelExperiencia TraerExperiencia(string idExperiencia)
        {
            // Returns the raw experience with no approval check, or null when none matches.
            return _mobileService.Experiencias.Where(e => e.Id == idExperiencia).FirstOrDefault();
        }

        public HotelExperiencia TraerExperienciaSiguiente(HotelExperiencia experiencia)
        {
            if (experiencia == null)
                throw new ArgumentNullException("experiencia", "experiencia is null.");

            // Same rule as for the next event: the earliest Fecha at or after the current one, ties
            // taken in Id order. This returns the raw record with no localization, and an unapproved
            // experience can also be returned.
            return _mobileService.Experiencias.Where(e => e.Fecha >= experiencia.Fecha).ToEnumerable()
                .Where(e => e.Fecha > experiencia.Fecha || string.CompareOrdinal(e.Id, experiencia.Id) > 0)
                .OrderBy(e => e.Fecha).ThenBy(e => e.Id, StringComparer.Ordinal).FirstOrDefault();
        }

        public IEnumerable<HotelExperiencia> TraerExperiencias(int cantidadTraer = 0)
        {
            // Only approved experiences, newest first, so a cap of 5 yields the five most recent.
            var query = _mobileService.Experiencias.Where(e => e.Aprobado).OrderByDescending(e => e.Fecha);
            if (cantidadTraer > 0)
                return query.Take(cantidadTraer).ToEnumerable();
            return query.ToEnumerable();
        }

        public IEnumerable<HotelExperiencia> TraerExperiencias(DateTime dia, int cantidadTraer = 0)
        {
            var desdeFecha = dia.Date;
            // Same whole-day range as for events: midnight to 23:59:59.
            var hastaFecha = new DateTime(dia.Year, dia.Month, dia.Day, 23, 59, 59);
            return TraerExperiencias(desdeFecha, hastaFecha, cantidadTraer);
        }

        public IEnumerable<HotelExperiencia> TraerExperiencias(DateTime desdeFecha, DateTime hastaFecha, int cantidadTraer = 0)
        {
            // Unlike the parameterless overload, unapproved experiences are included. Results are
            // sorted newest first, so a cap keeps the latest ones in the range, which is the
            // opposite of TraerEventos.
            IMobileServiceTableQuery<HotelExperiencia> query = _mobileService.Experiencias
                .Where(e => e.Fecha >= desdeFecha)
                .Where(e => e.Fecha <= hastaFecha)
                .OrderByDescending(e => e.Fecha);

            if (cantidadTraer > 0)
                return query.Take(cantidadTraer).ToEnumerable();
            return query.ToEnumerable();
        }

        public IEnumerable<HotelExperiencia> BuscarExperiencias(string busquedaTodosLoscampos, int cantidadTraer = 0)
        {
            // Substring match across Id, NombreCliente and Comentario, with no approval filter.
            // Results are newest first.
            var query = _mobileService.Experiencias
                .Where(e => e.Id.Contains(busquedaTodosLoscampos) || e.NombreCliente.Contains(busquedaTodosLoscampos) || e.Comentario.Contains(busquedaTodosLoscampos))
                .OrderByDescending(e => e.Fecha);
            if (cantidadTraer > 0)
                return query.Take(cantidadTraer).ToEnumerable();
            return query.ToEnumerable();
        }
        #endregion

        #region Recurso

        public Recurso TraerRecurso(string idRecurso)
        {
            //Obtenermos el idioma
            var codigoIdioma = TraerCodigoIdioma();

            // Resources have no base record. Only the localization row for the language is
            // fetched, and it may be null.
            var r = _mobileService.RecursoLocalizations.Where(l => l.IdiomaId == codigoIdioma).Where(l => l.RecursoId == idRecurso).FirstOrDefault();

            return new Recurso(r);
        }

        public IDictionary<string, string> TraerDiccionarioRecursos()
        {
            //Obtenermos el idioma
            var codigoIdioma = TraerCodigoIdioma();

            var localizaciones = _mobileService.RecursoLocalizations.Where(l => l.IdiomaId == codigoIdioma).ToEnumerable();

            // Keys are RecursoId values. ToDictionary throws if the language has two rows with the
            // same RecursoId, and the dictionary holds only resources with a row in this language.
            return localizaciones.ToDictionary(l => l.RecursoId, l => l.Descripcion);
        }

        #endregion

        #region Privados

        /// <summary>
        /// The selected language is read again from the configuration service on each call. A
        /// language change therefore affects the next query without rebuilding Queries.
        /// </summary>
        private string TraerCodigoIdioma()
        {
            var configuracionService = ServiceLocator.GetServiceLocator().ConfigurationService;

            return configuracionService.IdiomaSeleccionado;
        }
        #endregion
    }
}
