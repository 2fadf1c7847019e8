using Newtonsoft.Json;
using System.Collections.Generic;

namespace Binary.InHotel.UI.Droid.Clases.OpenWeather
{
    /// <summary>
    /// Current weather, as OpenWeatherMap's data/2.5/weather answers it (only the fields shown).
    /// </summary>
    public class Weather
    {
        public MainObject Main { get; set; }

        [JsonProperty("weather")]
        public List<WeatherObject> WeatherObjects { get; set; }

        public class MainObject
        {
            public double Temp { get; set; }
        }

        public class WeatherObject
        {
            public string Description { get; set; }
            public string Icon { get; set; }
        }
    }
}
