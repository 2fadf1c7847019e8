/*
 * Resolves an instance of the requested type T from the container.
 */
namespace Binary.InHotel.Core.IoC
{
    public interface IContainer
    {
        T Resolve<T>();
    }
}
