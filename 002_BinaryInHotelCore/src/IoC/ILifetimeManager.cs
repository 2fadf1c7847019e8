/*
 * Supplies an instance through GetInstance, typed only as object.
 */
namespace Binary.InHotel.Core.IoC
{
    public interface ILifetimeManager
    {
        object GetInstance();
    }
}
