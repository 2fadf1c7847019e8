/*
 * Declares a detail entity that sets its foreign key from a master entity.
 */
namespace Binary.InHotel.Core.Database
{
	public interface IDetailEntity : IEntity
	{
		void SetForeignKey(IMasterEntity masterEntity);
	}
}
