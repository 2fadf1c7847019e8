/*
 * Declares a master entity that lists its detail entities to save and to delete.
 */
using System.Collections.Generic;

namespace Binary.InHotel.Core.Database
{
    public interface IMasterEntity : IEntity
    {
        IEnumerable<IEntity> DetailsToSave();
        IEnumerable<IEntity> DetailsToDelete();
    }
}
