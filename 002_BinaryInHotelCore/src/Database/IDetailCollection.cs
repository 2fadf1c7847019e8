using System.Collections.Generic;

namespace Binary.InHotel.Core.Database
{
    /// <summary>
    /// Colección de detalles de una entidad maestra.
    /// </summary>
    public interface IDetailCollection<T> : IList<T> where T : IDetailEntity
    {
        IMasterEntity MasterEntity { get; }

        IEnumerable<T> DeletedEntities { get; }

        T AddNew();
    }
}
