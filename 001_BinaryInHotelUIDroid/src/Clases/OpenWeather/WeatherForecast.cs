/*
 * Shape of a daily forecast reply, with lowercase property names that match the JSON keys so a
 * name-based deserializer fills it.
 */
using System.Collections.Generic;

namespace Binary.InHotel.UI.Droid.Clases.OpenWeather
{
    /// <summary>
    /// Daily forecast, as OpenWeatherMap's data/2.5/forecast/daily answers it (only the fields
    /// shown).
    /// </summary>
    public class WeatherForecast
    {
        /// <summary>
        /// One entry per day. Here List&lt;...&gt; is the generic collection, while its argument
        /// List is the nested class below.
        /// </summary>
        public List<List> list { get; set; }

        public class Temp
        {
            public double day { get; set; }
            public double min { get; set; }
            public double max { get; set; }
            public double night { get; set; }
        }

        public class Weather
        {
            public string description { get; set; }
            public string icon { get; set; }
        }

        public class List
        {
            public long dt { get; set; }
            public Temp temp { get; set; }
            public List<Weather> weather { get; set; }
        }
    }
}
