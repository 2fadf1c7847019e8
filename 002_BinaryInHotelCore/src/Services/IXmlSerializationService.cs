/*
 * Reads and writes objects of type T as XML files at a given path.
 */
namespace Binary.InHotel.Core.Services
{
    public interface IXmlSerializationService
    {
        T DeserializeXml<T>(string xmlFilePath);
        void SerializeXml<T>(T obj, string xmlFilePath);
    }
}
