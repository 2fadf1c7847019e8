using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Java.Util;
using System;

using Binary.InHotel.Core.Database;
using Binary.InHotel.Core.Entidades;
using Binary.InHotel.Core.Entidades.Localized;
using Binary.InHotel.Core.Services;

using Android.Content.Res;
using System.Collections.Generic;
using System.Linq;

namespace Binary.InHotel.UI.Droid.Clases
{
    /// <summary>
    /// Reads the hotel's available languages through the service locator and compares them with the
    /// device locale.
    /// </summary>
    public static class Idiomas
    {
        /// <summary>
        /// Cargar una lista de idiomas donde el Seleccionado = true, será el idioma seleccionado por el usuario para visualizar la aplicación.
        /// </summary>
        /// <returns>List<Idioma></returns>
        public static List<Idioma> Cargar(Context ctxt)
        {
            // Stays null when the hotel has no languages, so callers must check for a null result
            // rather than an empty list.
            List<Idioma> idiomasAux = null;

            // Recuperar todos los idiomas que el hotel tiene disponibles.
            IEnumerable<Binary.InHotel.Core.Entidades.Idioma> hotelIdiomas = ServiceLocatorHelper.TraerServiceLocator().SynchronizationService.Queries.TraerIdiomasDisponiblesHotel();
            // Assumes the query never returns null. IdiomaPredeterminadoAplicacion checks for
            // null, but this method does not.
            if (hotelIdiomas.Count() > 0)
            {
                idiomasAux = new List<Idioma>();

                // Reads Locale.Default, which Idioma.Establecer may already have replaced with the
                // user's choice.
                string idiomaDevice = IdiomaDispositivo();   // Retorna el idioma e región del dispositivo.

                foreach (Binary.InHotel.Core.Entidades.Idioma hi in hotelIdiomas)
                {
                    Binary.InHotel.UI.Droid.Clases.Idioma idioma = new Idioma();
                    idioma.Id = hi.Id;
                    idioma.Nombre = hi.Nombre;

                    // Si el idioma del hotel coincide con el idioma del dispositivo, esto quiere decir que es el 1º uso. 
                    // Se selecciona el idioma de la aplicación con el idioma del dispositivo.
                    if (hi.Id == idiomaDevice)
                        idioma.Seleccionado = true;

                    idiomasAux.Add(idioma);
                }

                // Si ningún idioma está en seleccionado, se selecciona el 1º de la lista.
                int idSeleccionados = 0;
                // More than one entry is marked only if the hotel list holds duplicate ids.
                foreach (Idioma i in idiomasAux)
                {
                    if (i.Seleccionado)
                        idSeleccionados++;
                }

                // Si no hay ningún idioma seleccionado, establecer el 1º
                if (idSeleccionados == 0)
                    idiomasAux[0].Seleccionado = true;
            }

            // When the list is non-null, exactly one entry is selected unless ids repeat.
            return idiomasAux;
        }

        /// <summary>
        /// Primero buscaremos el idioma del dispositivo, si está en la lista de idiomas disponibles por el hotel, si no, 
        /// pasaremos al primer idioma de la lista del hotel. Si el hotel no tiene idiomas, se usa es-ES.
        /// </summary>
        /// <returns>Un texto en formato es-ES retorna el idioma de la aplicación.</returns>
        public static string IdiomaPredeterminadoAplicacion()
        {
            // Stays the result only when the hotel list is null or empty.
            string idIdiomaPredeterminado = "es-ES";   // Idioma basico: es.

            string idiomaDevice = IdiomaDispositivo();   // Retorna el idioma e región del dispositivo.

            IEnumerable<Binary.InHotel.Core.Entidades.Idioma> hotelIdiomas = ServiceLocatorHelper.TraerServiceLocator().SynchronizationService.Queries.TraerIdiomasDisponiblesHotel();
            // The device language wins only on an exact "xx-YY" match. "es-MX" does not match
            // "es-ES", so the first hotel entry is used instead.
            if (hotelIdiomas != null && hotelIdiomas.Count() > 0)
            {
                // Asignar el primero de la lista como predeterminado.
                idIdiomaPredeterminado = hotelIdiomas.ElementAt(0).Id;

                // Recuperar el idioma predeterminado del dispositivo.
                foreach (Binary.InHotel.Core.Entidades.Idioma hi in hotelIdiomas)
                {
                    if (hi.Id == idiomaDevice)
                        idIdiomaPredeterminado = hi.Id;
                }
            }

            return idIdiomaPredeterminado;
        }

        /// <summary>
        /// Retorna el idioma en formato es-ES
        /// </summary>
        /// <returns>es-ES</returns>
        public static string IdiomaDispositivo()
        {
            // Reads the process default locale, which Idioma.Establecer overwrites. After that
            // call this reflects the app's chosen language.
            string pais = Java.Util.Locale.Default.Country.Trim();     // Retorna el país          => "ES"
            string idioma = Java.Util.Locale.Default.Language.Trim();  // Retorna el idioma básico => "es"

            // A locale with no country, such as a bare "en", falls back entirely to "es-ES",
            // discarding even the language part. Every result therefore has a region and can be
            // split at position 3.
            if (pais.Trim().Length == 0)
            {
                idioma = "es";
                pais = "ES";
            }
            return idioma + "-" + pais;
        }

        /// <summary>
        /// Cambia el idioma  del dispositivo por el idioma seleccionado, indicar culturaID en formato es-ES, si es< 2 carcateres, se retorna el idioma básico es-??.
        /// </summary>
        public static void CambiarCultureId(Android.Content.Context ctxt, string id)
        {
            // An id such as "es-ES" becomes "ES". Ids of two characters or fewer are used as
            // given.
            if (id.Length > 2)
                id = Idioma.IdBasico(id);

            // Builds a locale without a region, so region-specific resources are not chosen. The
            // configuration is applied only to the context passed in.
            Locale locale = new Locale(id);
            var config = new Configuration() { Locale = locale };
            ctxt.Resources.UpdateConfiguration(config, ctxt.Resources.DisplayMetrics);
        }

    
    }
}
