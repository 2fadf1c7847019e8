/*
 * Maps an OpenWeatherMap icon code, the icon field of WeatherForecast.Weather, to the white
 * drawable drawn for it.
 */
namespace Binary.InHotel.UI.Droid.Clases.OpenWeather
{
    /// <summary>
    /// Drawable for an OpenWeatherMap icon code such as "01d"; an unknown code gives the error icon.
    /// </summary>
    public static class WeatherIcon
    {
        /// <summary>
        /// Matching is exact and case-sensitive, with a final d or n for day or night. So "10n"
        /// gives ic_weather_10n_w, while "10N", an empty string or null falls to the error icon.
        /// </summary>
        public static int GetIdResource(string icono)
        {
            switch (icono)
            {
                case "01d": return Resource.Drawable.ic_weather_01d_w;
                case "01n": return Resource.Drawable.ic_weather_01n_w;
                case "02d": return Resource.Drawable.ic_weather_02d_w;
                case "02n": return Resource.Drawable.ic_weather_02n_w;
                case "03d": return Resource.Drawable.ic_weather_03d_w;
                case "03n": return Resource.Drawable.ic_weather_03n_w;
                case "04d": return Resource.Drawable.ic_weather_04d_w;
                case "04n": return Resource.Drawable.ic_weather_04n_w;
                case "09d": return Resource.Drawable.ic_weather_09d_w;
                case "09n": return Resource.Drawable.ic_weather_09n_w;
                case "10d": return Resource.Drawable.ic_weather_10d_w;
                case "10n": return Resource.Drawable.ic_weather_10n_w;
                case "11d": return Resource.Drawable.ic_weather_11d_w;
                case "11n": return Resource.Drawable.ic_weather_11n_w;
                case "13d": return Resource.Drawable.ic_weather_13d_w;
                case "13n": return Resource.Drawable.ic_weather_13n_w;
                case "50d": return Resource.Drawable.ic_weather_50d_w;
                case "50n": return Resource.Drawable.ic_weather_50n_w;
                // Every known code gets a white (_w) drawable. The error icon is returned instead
                // of throwing, so an unlisted code still shows something.
                default: return Resource.Drawable.ic_eltiempo_error;
            }
        }
    }
}
