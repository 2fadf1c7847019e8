using System;

namespace Binary.InHotel.UI.Droid.Clases.OpenWeather
{
    /// <summary>
    /// Fetches the daily forecast of the hotel's locality from OpenWeatherMap.
    /// </summary>
    public class ControllerForeCast
    {
        const int dias = 7;

        public void FecthWeather(Action<WeatherForecast> callback)
        {
            Controller.Consultar("forecast/daily", "&cnt=" + dias, callback);
        }
    }
}
