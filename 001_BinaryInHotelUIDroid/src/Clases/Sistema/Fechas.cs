using Android.Content;
using Binary.InHotel.Core.Entidades.Localized;
using Binary.InHotel.UI.Droid.Clases.Datos;
using System;
using System.Globalization;

namespace Binary.InHotel.UI.Droid.Clases.Sistema
{
    /// <summary>
    /// Date helpers for the weather, the agenda and the next-event panel.
    /// </summary>
    public static class Fechas
    {
        static readonly int[] nombresMes = new int[] {
            Resource.String.nombre_mes1, Resource.String.nombre_mes2, Resource.String.nombre_mes3, Resource.String.nombre_mes4,
            Resource.String.nombre_mes5, Resource.String.nombre_mes6, Resource.String.nombre_mes7, Resource.String.nombre_mes8,
            Resource.String.nombre_mes9, Resource.String.nombre_mes10, Resource.String.nombre_mes11, Resource.String.nombre_mes12 };

        /// <summary>
        /// Unix time in seconds, as OpenWeather sends it, to the device's local time.
        /// </summary>
        public static DateTime UnixTimeToDate(long unixTime)
        {
            return DateTimeOffset.FromUnixTimeSeconds(unixTime).LocalDateTime;
        }

        /// <summary>
        /// ISO week of the year: weeks start on Monday and the first week has at least four days.
        /// </summary>
        public static int SemanaDelAño(DateTime dt)
        {
            return ISOWeek.GetWeekOfYear(dt);
        }

        /// <summary>
        /// Today, tomorrow or the weekday name, followed by the day and the short month name, for
        /// example "Lunes 5 Ene".
        /// </summary>
        public static string FechaDescripcionDia(Context ctxt, DateTime dt)
        {
            string dia;

            if (dt.Date == DateTime.Today)
                dia = ctxt.GetString(Resource.String.today);
            else if (dt.Date == DateTime.Today.AddDays(1))
                dia = ctxt.GetString(Resource.String.manana);
            else
                dia = Idioma.DiaDeLaSemana(ctxt, dt);

            return dia + " " + dt.Day + " " + ctxt.GetString(nombresMes[dt.Month - 1]);
        }

        /// <summary>
        /// The demo hotel's events sit in one fixed week, the week of its first event. A date is
        /// moved to the same weekday of that week; without events it is returned unchanged.
        /// </summary>
        public static DateTime FechaDemoEventosAgenda(DateTime dt)
        {
            Evento primero = DataBase.Agenda.EventoProximo(DateTime.MinValue);
            if (primero == null || primero.Entity == null)
                return dt;

            DateTime lunesDemo = primero.FechaHora.Date.AddDays(-(((int)primero.FechaHora.DayOfWeek + 6) % 7));
            return lunesDemo.AddDays(((int)dt.DayOfWeek + 6) % 7) + dt.TimeOfDay;
        }
    }
}
