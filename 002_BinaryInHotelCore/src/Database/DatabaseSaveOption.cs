/*
 * Names two save actions, insert-or-update and delete, with fixed numeric values.
 */
namespace Binary.InHotel.Core.Database
{
    public enum DatabaseSaveOption
    {
        InsertOrUpdate = 0,
        Delete = 1
    }
}
