/*
 * List adapter with one row per entry in the forecast's list. GetView inflates a row or reuses
 * convertView, stores the row's controls in fields, and ConfigurarElementosForecast fills them.
 * Temperatures are formatted with the format string ElTiempo returns for the configured unit. The
 * day label is "today" for position 0, "tomorrow" for position 1, and the weekday name after that.
 */
using Android.App;
using Android.Widget;
using Android.Views;
using Binary.InHotel.UI.Droid.Clases.OpenWeather;
using System.Linq;
using Binary.InHotel.UI.Droid.Clases.Configuracion;
using System;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Clases.Sistema;
using Idioma = Binary.InHotel.UI.Droid.Clases.Idioma;

namespace Binary.InHotel.UI.Droid.Adapters
{
    public class OpenWeatherForecastAdapter : BaseAdapter<string>
    {
        WeatherForecast meteoForecast;
        Activity context;

        private ImageView imgIcono;
        private TextView txtDescripcion;
        private TextView txtTemperaturaDia;
        private TextView txtTemperaturaNoche;
        private TextView txtTemperaturaMinima;
        private TextView txtTemperaturaMaxima;
        private TextView txtDiaDeLaSemana;

        public OpenWeatherForecastAdapter(Activity contxt, WeatherForecast meteoF)
        {
            this.context = contxt;
            this.meteoForecast = meteoF;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Returns the description of the entry's first weather item; the weather list must not be
        /// empty.
        /// </summary>
        public override string this[int position]
        {
            get
            {
                return this.meteoForecast.list[position].weather[0].description;
            }
        }

        public override int Count
        {
            get
            {
                return this.meteoForecast.list.Count;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            WeatherForecast.List fCast =this.meteoForecast.list[position];

            View view = convertView;

            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.ListViewTiempoForecast, null);
            }


            // These fields must be set before ConfigurarElementosForecast, which writes through
            // them.
            txtDiaDeLaSemana = view.FindViewById<TextView>(Resource.Id.tiempoForecastDiaSemana);
            imgIcono = view.FindViewById<ImageView>(Resource.Id.ImgIcono);
            txtDescripcion = view.FindViewById<TextView>(Resource.Id.txtTitulo);
            txtTemperaturaDia = view.FindViewById<TextView>(Resource.Id.txtTemperatura);
            txtTemperaturaNoche = view.FindViewById<TextView>(Resource.Id.txtTitulo1);
            txtTemperaturaMaxima = view.FindViewById<TextView>(Resource.Id.txtTemperaturaMax);
            txtTemperaturaMinima = view.FindViewById<TextView>(Resource.Id.txtTemperaturaMin);

            ConfigurarElementosForecast(fCast, position);
            return view;
        }

        /// <summary>
        /// With a null fCast, the description stays the localized "unknown" text and the
        /// temperatures stay empty.
        /// </summary>
        public void ConfigurarElementosForecast(WeatherForecast.List fCast, int pos)
        {
            string unknown = Idioma.GetResourceString(context, Resource.String.unknown);
            string TituloDescripcion = unknown;
            string TemperaturaDia = "";
            string TemperaturaNoche = "";
            string TemperaturaMax = "";
            string TemperaturaMin = "";
            string sDiaSemana = "";

            // The format takes the temperature as argument 0 of String.Format.
            string formato = ElTiempo.UnidadesTemperaturaFormato(ElTiempo.UnidadesTemperatura());


            if (fCast != null)
            {

                // dt is Unix time. The short date stored here is replaced by the switch below in
                // every case, so it is never shown.
                DateTime fecha = Fechas.UnixTimeToDate(fCast.dt);
                sDiaSemana = fecha.ToShortDateString();
                this.imgIcono.SetImageResource(WeatherIcon.GetIdResource(fCast.weather[0].icon));
                //Asigno valores
                string descripcion = fCast.weather[0].description.ToString();
                // First throws on an empty description, so the description must have at least one
                // character.
                char first = descripcion.First();

                // Upper-cases only the first character: "light rain" becomes "Light rain".
                TituloDescripcion = first.ToString().ToUpper() + descripcion.Substring(1);

                TemperaturaDia = String.Format(formato, fCast.temp.day);
                TemperaturaNoche = String.Format(formato, fCast.temp.night);
                TemperaturaMax = String.Format(formato, fCast.temp.max);
                TemperaturaMin = String.Format(formato, fCast.temp.min);
            }

            txtDescripcion.Text = TituloDescripcion;

            // Position 0 uses the "today" string and position 1 the "manana" string. Later
            // positions name the weekday of fCast.dt.
            switch (pos)
            {
                case 0:
                    sDiaSemana = Idioma.GetResourceString(context, Resource.String.today);
                    break;

                case 1:
                    sDiaSemana = Idioma.GetResourceString(context, Resource.String.manana);
                    break;

                default:
                    sDiaSemana = Idioma.DiaDeLaSemana(context, Fechas.UnixTimeToDate(fCast.dt));
                    break;
            }

            txtDiaDeLaSemana.Text = sDiaSemana;

            txtTemperaturaDia.Text = TemperaturaDia;
            txtTemperaturaNoche.Text = TemperaturaNoche;
            // Each shows a localized label, then ": ", then the formatted value, which is empty
            // when fCast was null.
            txtTemperaturaMaxima.Text = Idioma.GetResourceString(context, Resource.String.meteo_maxima) + ": " + TemperaturaMax;
            txtTemperaturaMinima.Text = Idioma.GetResourceString(context, Resource.String.meteo_minima) + ": " + TemperaturaMin;

        }
    }
}
