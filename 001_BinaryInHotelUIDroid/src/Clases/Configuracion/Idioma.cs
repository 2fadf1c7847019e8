/*
 * Reads and stores the user's language choice through the configuration service, and formats times
 * and decimal strings according to that choice.
 */
using System;

using Binary.InHotel.Core;
using System.Globalization;
using Binary.InHotel.Core.Services;

namespace Binary.InHotel.UI.Droid.Clases.Configuracion 
{
    public static class Idioma
    {
       
        public static void Guardar(string idIdioma)
        {
            ServiceLocator serviceLocator = ServiceLocatorHelper.TraerServiceLocator();
            serviceLocator.ConfigurationService.IdiomaSeleccionado = idIdioma;
            serviceLocator.ConfigurationService.GuardarConfiguracion();
        }

        /// <summary>
        /// An empty or all-whitespace stored choice falls back to the device language. So the
        /// device language is used until Guardar stores a non-empty id.
        /// </summary>
        public static string IdiomaSeleccionado()
        {
            string idiomaDispositivo = Clases.Idiomas.IdiomaDispositivo();
            string idioma = ServiceLocatorHelper.TraerServiceLocator().ConfigurationService.IdiomaSeleccionado;
            if (idioma.Trim().Length == 0) { idioma = idiomaDispositivo; }
            return idioma;
        }

        public static string ObtenerFormatoHora(DateTime dt)
        {
            string hora = "";
            string idioma = IdiomaSeleccionado();
            if (idioma == "es-ES")
            {
                hora = dt.ToString("HH:mm") + " h";
            }
            else
            {
                hora = dt.ToString("hh:mm tt", CultureInfo.InvariantCulture);

            }
            return hora;
        }

        /// <summary>
        /// Only the separator is swapped. For en-US or en-GB, commas become dots; for any other
        /// language, dots become commas, so "3.5" turns into "3,5" for es-ES.
        /// </summary>
        public static string ObtenerFormatoDecimal(string str)
        {
            string numero = "";
            string idioma = IdiomaSeleccionado();
            if (idioma == "en-US" || idioma == "en-GB")
            {
                numero = str.Replace(",", ".");
            }
            else
            {
                numero = str.Replace(".", ",");
            }
            return numero;
        }

    }
}
