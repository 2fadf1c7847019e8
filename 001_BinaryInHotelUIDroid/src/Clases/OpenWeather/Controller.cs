using Android.Util;
using Binary.InHotel.UI.Droid.Clases.Datos;
using Binary.InHotel.UI.Droid.Clases.Sistema;
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Binary.InHotel.UI.Droid.Clases.OpenWeather
{
    /// <summary>
    /// Fetches the current weather of the hotel's locality from OpenWeatherMap.
    /// </summary>
    public class Controller
    {
        public void FetchWeather(Action<Weather> callback)
        {
            Consultar("weather", "", callback);
        }

        /// <summary>
        /// Calls the API off the UI thread and hands the result, or null when it fails, to the
        /// callback on the caller's thread. The base URL comes from BINARYINHOTEL_WEATHER_URL.
        /// </summary>
        internal static void Consultar<T>(string api, string parametros, Action<T> callback) where T : class
        {
            SynchronizationContext contexto = SynchronizationContext.Current;

            Task.Factory.StartNew(() =>
            {
                T resultado = null;
                try
                {
                    string urlBase = Environment.GetEnvironmentVariable("BINARYINHOTEL_WEATHER_URL") ?? "http://api.openweathermap.org";
                    string url = string.Format("{0}/data/2.5/{1}?q={2}&units={3}&lang={4}&appid={5}{6}",
                        urlBase.TrimEnd('/'), api,
                        Uri.EscapeDataString(DataBase.Hotel.HotelLocalidadElTiempo()),
                        Configuracion.ElTiempo.UnidadesTemperatura().ToString().ToLower(),
                        Idioma.IdBasico(Configuracion.Idioma.IdiomaSeleccionado()).ToLower(),
                        Identificadores.IdOpenWeather, parametros);

                    string json = ServiceLocatorHelper.TraerServiceLocator().HttpService.GetResponseString(new Uri(url));
                    resultado = JsonConvert.DeserializeObject<T>(json);
                }
                catch (Exception ex)
                {
                    Log.Warn("OpenWeather", (ex.InnerException ?? ex).Message);
                }

                if (contexto != null)
                    contexto.Post(_ => callback(resultado), null);
                else
                    callback(resultado);
            });
        }
    }
}
