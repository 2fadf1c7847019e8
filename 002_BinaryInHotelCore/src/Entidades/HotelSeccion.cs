/*
 * Represents one ordered section of a hotel with an icon type, an active flag and a mandatory
 * flag, plus lazily loaded per-language names and the fichas it contains. The first reads of
 * Localizations and Fichas each block while the synchronization service is queried by this
 * section's Id, and the results are cached as lists. Both collections are excluded from JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Binary.InHotel.Core.Database;
using Binary.InHotel.Core.Services;

using Newtonsoft.Json;

namespace Binary.InHotel.Core.Entidades {
    public class HotelSeccion : Entity {
        
        #region Fields

        string _hotelId;
        int _orden;
        bool _activo;
        bool _obligatorio;
        Secciones _tipoIcono;
        IList<HotelSeccionLocalization> _localizations;
        IList<HotelFicha> _fichas;
        #endregion

        #region Properties
        
        /// <summary>
        /// These four setters assign directly without OnPropertyChanged, unlike TipoIcono, so bound
        /// views are not told when they change.
        /// </summary>
        public string HotelId { get { return _hotelId; } set { _hotelId = value; } }
        public int Orden { get { return _orden; } set { _orden = value; } }
        public bool Activo { get { return _activo; } set { _activo = value; } }
        public bool Obligatorio { get { return _obligatorio; } set { _obligatorio = value; } }
        public Secciones TipoIcono { get { return _tipoIcono; } set { if (_tipoIcono != value) { _tipoIcono = value; OnPropertyChanged(this, "TipoIcono"); } } }

        /// <summary>
        /// The setter lets callers supply the list and skip the query. Assigning null makes the
        /// next read load the list from storage again.
        /// </summary>
        [JsonIgnore]
        public IList<HotelSeccionLocalization> Localizations { get { if (_localizations == null) { CargarLocalizations(); } return _localizations;} set { _localizations = value; } }
        
        /// <summary>
        /// Fichas arrive sorted by Orden ascending because the query applies OrderBy before
        /// ToListAsync. The list has no setter, so once it is cached it is never refreshed.
        /// </summary>
        [JsonIgnore]
        public IList<HotelFicha> Fichas { get { if (_fichas == null) { CargarFichas(); } return _fichas; } }
        #endregion

        #region Métodos privados
        void CargarLocalizations() { Task.Run(async () => { await CargarLocalizationsAsync(); }).Wait(); }
        async Task CargarLocalizationsAsync() { var l = await TraerLocalizationsAsync(); EstableceLocalizations(l); }
        async Task<IEnumerable<HotelSeccionLocalization>> TraerLocalizationsAsync() { return await ServiceLocator.GetServiceLocator().SynchronizationService.SeccionLocalizations.Where(e => e.HotelSeccionId == Id).ToListAsync(); }
        void EstableceLocalizations(IEnumerable<HotelSeccionLocalization> localizations) { _localizations = localizations.ToList(); }
        /// <summary>
        /// Same blocking pattern as CargarLocalizations. A failed query surfaces as an
        /// AggregateException from Wait and leaves _fichas null, so the next read retries.
        /// </summary>
        void CargarFichas() { Task.Run(async () => { await CargarFichasAsync(); }).Wait(); }
        async Task CargarFichasAsync() { var e = await TraerFichasAsync(); EstableceFichas(e); }
        async Task<IEnumerable<HotelFicha>> TraerFichasAsync() { return await ServiceLocator.GetServiceLocator().SynchronizationService.Fichas.Where(e => e.HotelSeccionId == Id).OrderBy(e=> e.Orden).ToListAsync(); }
        void EstableceFichas(IEnumerable<HotelFicha> fichas) { _fichas = fichas.ToList(); }
       
        #endregion
    }
}
