/*
 * Requires every implementing entity to have a readable and writable string Id.
 */
namespace Binary.InHotel.Core.Database
{
    public interface IAzureSyncEntity
    {
        string Id { get; set; }
    }
}
