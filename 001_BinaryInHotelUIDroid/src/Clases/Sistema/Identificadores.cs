/*
 * Holds three identifier strings and a map query prefix. All are public static fields and can be
 * changed at run time.
 */
using Android.Content.Res;

namespace Binary.InHotel.UI.Droid.Clases.Sistema
{
    public static class Identificadores
    {
        public static string IdHotel = "YOUR_HOTEL_ID";
        public static string IdInsightsXamarin = "YOUR_XAMARIN_INSIGHTS_API_KEY";
        public static string IdOpenWeather = "YOUR_OPENWEATHER_API_KEY";
        public static string IdUrlGoogleMaps = "https://www.google.es/maps?q=";
    }
}
