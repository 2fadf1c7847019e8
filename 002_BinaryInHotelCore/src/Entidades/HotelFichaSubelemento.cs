/*
 * Holds one ordered, icon-typed entry that hangs under a HotelFichaElemento, and raises a change
 * notification through the Entity base only when a setter receives a different value. Its
 * per-language names are not stored with it. The first read of Localizations blocks while the
 * synchronization service is queried for rows whose HotelFichaSubelementoId equals this Id, and
 * the resulting list is cached for later reads. Localizations is excluded from JSON, so
 * serializing never triggers that query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Binary.InHotel.Core.Database;
using Binary.InHotel.Core.Services;

using Newtonsoft.Json;

namespace Binary.InHotel.Core.Entidades {
    public class HotelFichaSubelemento : Entity {

        #region Fields
        string _hotelFichaElementoId;
        int _orden;
        FichaSubelementos _tipoIcono;
        bool _activo;
        IList<HotelFichaSubelementoLocalization> _localizations;
        #endregion
        
        #region Properties
        public HotelFichaElemento Elemento { get; set; }
        public string HotelFichaElementoId { get { return _hotelFichaElementoId; } set { if (_hotelFichaElementoId != value) { _hotelFichaElementoId = value; OnPropertyChanged(this, "HotelFichaElementoId"); } } }
        public int Orden { get { return _orden; } set { if (_orden != value) { _orden = value; OnPropertyChanged(this, "Orden"); } } }
        public FichaSubelementos TipoIcono { get { return _tipoIcono; } set { if (_tipoIcono != value) { _tipoIcono = value; OnPropertyChanged(this, "TipoIcono"); } } }
        public bool Activo { get { return _activo; } set { if (_activo != value) { _activo = value; OnPropertyChanged(this, "Activo"); } } }
        [JsonIgnore]
        public IList<HotelFichaSubelementoLocalization> Localizations { get { if (_localizations == null) { CargarLocalizations(); } return _localizations; } }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Blocks the caller until the thread-pool load completes; Wait rethrows any query failure
        /// wrapped in an AggregateException, and the load runs again on the next read because
        /// _localizations stays null.
        /// </summary>
        void CargarLocalizations() { Task.Run(async () => { await CargarLocalizationsAsync(); }).Wait(); }
        async Task CargarLocalizationsAsync() { var l = await TraerLocalizationsAsync(); EstableceLocalizations(l); }
        async Task<IEnumerable<HotelFichaSubelementoLocalization>> TraerLocalizationsAsync() { return await ServiceLocator.GetServiceLocator().SynchronizationService.FichaSubelementoLocalizations.Where(e => e.HotelFichaSubelementoId == Id).ToListAsync(); }
        void EstableceLocalizations(IEnumerable<HotelFichaSubelementoLocalization> localizations) { _localizations = localizations.ToList(); }
        #endregion
    }
}
