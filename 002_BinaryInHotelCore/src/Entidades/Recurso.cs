/*
 * Represents a resource whose descriptions in each language are stored separately. The first read
 * of Localizations blocks while the synchronization service returns rows whose RecursoId equals
 * this Id, and the result is cached. That collection is kept out of JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Binary.InHotel.Core.Services;
using Binary.InHotel.Core.Database;

using Newtonsoft.Json;

namespace Binary.InHotel.Core.Entidades {
    public class Recurso : Entity {
        #region Fields
        ICollection<RecursoLocalization> _localizations;
        #endregion
        
        #region Properties
        [JsonIgnore]
        public ICollection<RecursoLocalization> Localizations { get { if (_localizations == null) { CargarLocalizations(); }return _localizations; } }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Runs the query on the thread pool and waits. On failure Wait throws an
        /// AggregateException and _localizations stays null, so the next read tries again.
        /// </summary>
        void CargarLocalizations() { Task.Run(async () => { await CargarLocalizationsAsync(); }).Wait(); }
        async Task CargarLocalizationsAsync() { var l = await TraerLocalizationsAsync(); EstableceLocalizations(l); }
        async Task<IEnumerable<RecursoLocalization>> TraerLocalizationsAsync() { return await ServiceLocator.GetServiceLocator().SynchronizationService.RecursoLocalizations.Where(e => e.RecursoId == Id).ToListAsync(); }
        /// <summary>
        /// Stored as an array, so the exposed ICollection has a fixed size: calling Add, Remove or
        /// Clear on it throws NotSupportedException.
        /// </summary>
        void EstableceLocalizations(IEnumerable<RecursoLocalization> localizations) { _localizations = localizations.ToArray(); }

        #endregion
    }
}
