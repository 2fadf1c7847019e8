/*
 * Measurement systems for the OpenWeather code: Metric or Imperial.
 */
namespace Binary.InHotel.UI.Droid.Clases.OpenWeather
{
    public enum Units
    {
        Metric,
        Imperial
    }
}
