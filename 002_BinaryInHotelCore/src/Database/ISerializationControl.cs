/*
 * Declares begin and end calls that bracket serialization, and separate ones that bracket
 * deserialization.
 */
namespace Binary.InHotel.Core.Database
{
    public interface ISerializationControl
    {
        void BeginSerialization();
        void EndSerialization();

        void BeginDeserialization();
        void EndDeserialization();
    }
}
