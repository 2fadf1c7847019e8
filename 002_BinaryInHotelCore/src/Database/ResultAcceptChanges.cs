/*
 * Holds the inserted, updated and deleted entity sets produced when changes are accepted. The
 * constructor throws ArgumentNullException for any null set, so the properties are never null
 * afterwards, though empty sequences are accepted. The private setters keep the sets from being
 * replaced after construction.
 */
using System;
using System.Collections.Generic;

namespace Binary.InHotel.Core.Database
{
    public class ResultAcceptChanges
    {
        public ResultAcceptChanges(IEnumerable<IEntity> inserted, IEnumerable<IEntity> updated, IEnumerable<IEntity> deleted)
        {
            if (inserted == null)
            {
                throw new ArgumentNullException("inserted", "inserteds es null.");
            }

            if (updated == null)
            {
                throw new ArgumentNullException("updated", "updateds es null.");
            }

            if (deleted == null)
            {
                throw new ArgumentNullException("deleted", "deleteds es null.");
            }
            
            Inserted = inserted;
            Updated = updated;
            Deleted = deleted;
        }

        public IEnumerable<IEntity> Inserted { get; private set; }
        public IEnumerable<IEntity> Updated { get; private set; }
        public IEnumerable<IEntity> Deleted { get; private set; }
    }
}
