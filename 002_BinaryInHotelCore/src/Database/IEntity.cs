/*
 * Combines property-change notification, serialization hooks and a string Id with flags and calls
 * that suspend or resume logic and track changes.
 */
using System.ComponentModel;

namespace Binary.InHotel.Core.Database
{
    public interface IEntity: INotifyPropertyChanged, ISerializationControl, IAzureSyncEntity
    {
        bool LogicEnabled { get; set; }
        bool HasChanges { get; set; }
        void LogicalSuspend();
        void LogicalResume();
    }
}
