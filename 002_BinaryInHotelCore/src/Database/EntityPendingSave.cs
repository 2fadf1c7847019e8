/*
 * Pairs an entity with the save option to apply to it; the entity is required, and neither value
 * can change after construction.
 */
using System;

namespace Binary.InHotel.Core.Database
{
    public class EntityPendingSave
    {
        public EntityPendingSave(IEntity entity, DatabaseSaveOption saveOption)
        {
            if (entity == null) throw new ArgumentNullException("entity", "entity is null.");

            this.Entity = entity;
            this.SaveOption = saveOption;
        }

        public IEntity Entity { get; private set; }

        public DatabaseSaveOption SaveOption { get; private set; }
    }
}
