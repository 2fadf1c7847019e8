using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;

using Java.Util;
using System;
using System.Threading.Tasks;

using Binary.InHotel.Core.Database;
using Binary.InHotel.Core.Entidades;
using Binary.InHotel.Core.Entidades.Localized;
using Binary.InHotel.Core.Services;
using Binary.InHotel.Core.Azure;

using Binary.InHotel.UI.Droid.Clases.Configuracion;

using Android.Content.Res;
using System.Text;


namespace Binary.InHotel.UI.Droid.Clases
{
    /// <summary>
    /// Holds one language entry for the language list; Id uses the "xx-YY" form that
    /// Idiomas.IdiomaDispositivo returns, so the two can be compared directly.
    /// </summary>
    public class Idioma
    {
        public string Id { get; set; }
        public string Nombre { get; set; }
        public bool Seleccionado { get; set; }

        /// <summary>
        /// Establecer el idioma de la aplicación
        /// </summary>
        /// <param name="ctxtW"></param>
        public static void Establecer(ContextWrapper ctxtW)
        {
            // Detectar el idioma del dispositivo, pero solo se actualizará en la primera carga de la aplicación.
            // Luego se aplicará el idioma (variable idiomaGlobals) indicado por el usuario.

            string idiomaDevice = Idiomas.IdiomaDispositivo();    // Retorna el idioma del dispositivo: es-ES, en-EN, it-IT, de_DE.
            // Assumes the "xx-YY" form, at least five characters. With "en-GB", idioma is "en" and
            // regionIdioma is "GB". A shorter id throws ArgumentOutOfRangeException.
            string idioma = idiomaDevice.Substring(0, 2);      // Texto: es, it, en, de. Este dato se utiliza para establecer el idioma de la aplicación.
            string regionIdioma = idiomaDevice.Substring(3, 2);  // Texto: ES, IT, EN, DE. Este dato se utiliza para establecer la región del idioma.

            // A stored user choice overrides the device language. When it is null, the device
            // values from above stay in force.
            string idiomaSeleccionado = Binary.InHotel.UI.Droid.Clases.Configuracion.Idioma.IdiomaSeleccionado(); // Busca el idioma seleccionado por el usuario . Puede ser null.
            if (idiomaSeleccionado != null)
            {
                // Writes the same value back, so the stored choice is kept again on every start.
                Binary.InHotel.UI.Droid.Clases.Configuracion.Idioma.Guardar(idiomaSeleccionado);
                // The stored value must also be in "xx-YY" form, or the Substring calls throw.
                idioma = idiomaSeleccionado.Substring(0, 2);
                regionIdioma = idiomaSeleccionado.Substring(3, 2);
            }

            // Java.Util.Locale.Default changes for the whole process, not just for this context.
            // Later calls to IdiomaDispositivo then return this locale instead of the real device
            // one.
            Java.Util.Locale locale = new Java.Util.Locale(idioma, regionIdioma);
            Java.Util.Locale.Default = locale;

            // Starts from a new, empty Configuration, so only the locale is set on it.
            var config = new Android.Content.Res.Configuration();
            config.Locale = locale;

            // Only the base context's resources are updated. Strings already loaded into views
            // keep their old text until they are loaded again.
            ctxtW.BaseContext.Resources.UpdateConfiguration(config, ctxtW.BaseContext.Resources.DisplayMetrics);
        }

        /// <summary>
        /// Comprobar si el idioma del dispositivo es diferente a lo seleccionado por la aplicación. (El idioma de la aplicación ha sido cambiado).
        /// </summary>
        /// <returns>
        /// true:   El idioma no coincide.
        /// false:  El idioma coincide con el idioma del dispositivo.
        /// </returns>
        public static bool HaCambiado()
        {
            // Compares the full "xx-YY" strings, so the same language with a different region
            // counts as changed. A null selection always counts as changed.
            bool haCambiado = false;

            string idiomaSeleccionado = Binary.InHotel.UI.Droid.Clases.Configuracion.Idioma.IdiomaSeleccionado();
            // IdiomaDispositivo reads Locale.Default. After Establecer has run, this returns the
            // applied locale, not the hardware setting.
            if (Idiomas.IdiomaDispositivo() != idiomaSeleccionado)
            {
                // Actualizar el idioma seleccionado en AzureMobile. Envía token device.
                Binary.InHotel.Core.Services.ServiceLocator serviceLocator = Binary.InHotel.UI.Droid.Clases.ServiceLocatorHelper.TraerServiceLocator();
                INotificationService notificationService = serviceLocator.NotificationService;
                // Blocks the calling thread until the tags update finishes. On the UI thread this
                // freezes the screen for the length of the network call. A failure is rethrown
                // here as an AggregateException.
                Task.Run(async () =>
                {
                    await notificationService.UpdateTagsAsync();
                }).Wait();

                haCambiado = true;
            }

            return haCambiado;

        }

        /// <summary>
        /// Maps each weekday to its localized resource string. Every DayOfWeek value is covered, so
        /// the empty default is never returned.
        /// </summary>
        public static string DiaDeLaSemana(Context ctxt, DateTime dt)
        {
            string dia = "";

            switch (dt.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    dia = ctxt.GetString(Resource.String.nombre_dia1);
                    break;
                case DayOfWeek.Tuesday:
                    dia = ctxt.GetString(Resource.String.nombre_dia2);
                    break;
                case DayOfWeek.Wednesday:
                    dia = ctxt.GetString(Resource.String.nombre_dia3);
                    break;
                case DayOfWeek.Thursday:
                    dia = ctxt.GetString(Resource.String.nombre_dia4);
                    break;
                case DayOfWeek.Friday:
                    dia = ctxt.GetString(Resource.String.nombre_dia5);
                    break;
                case DayOfWeek.Saturday:
                    dia = ctxt.GetString(Resource.String.nombre_dia6);
                    break;
                case DayOfWeek.Sunday:
                    dia = ctxt.GetString(Resource.String.nombre_dia7);
                    break;
            }
            return dia;
        }

        /// <summary>
        /// Matches Spanish short month names with the trailing dot, such as "ene." or "DIC.",
        /// without regard to case. Any other input, English abbreviations included, returns an
        /// empty string. A null sMes throws.
        /// </summary>
        public static string MesNombreCorto(Context ctxt, string sMes)
        {
            string nombreMes = "";

            switch (sMes.ToUpper())
            {
                case "ENE.":
                    nombreMes = ctxt.GetString(Resource.String.nombre_mes1);
                    break;
                case "FEB.":
                    nombreMes = ctxt.GetString(Resource.String.nombre_mes2);
                    break;
                case "MAR.":
                    nombreMes = ctxt.GetString(Resource.String.nombre_mes3);
                    break;
                case "ABR.":
                    nombreMes = ctxt.GetString(Resource.String.nombre_mes4);
                    break;
                case "MAY.":
                    nombreMes = ctxt.GetString(Resource.String.nombre_mes5);
                    break;
                case "JUN.":
                    nombreMes = ctxt.GetString(Resource.String.nombre_mes6);
                    break;
                case "JUL.":
                    nombreMes = ctxt.GetString(Resource.String.nombre_mes7);
                    break;
                case "AGO.":
                    nombreMes = ctxt.GetString(Resource.String.nombre_mes8);
                    break;
                case "SEP.":
                    nombreMes = ctxt.GetString(Resource.String.nombre_mes9);
                    break;
                case "OCT.":
                    nombreMes = ctxt.GetString(Resource.String.nombre_mes10);
                    break;
                case "NOV.":
                    nombreMes = ctxt.GetString(Resource.String.nombre_mes11);
                    break;
                case "DIC.":
                    nombreMes = ctxt.GetString(Resource.String.nombre_mes12);
                    break;
            }
            return nombreMes;
        }

        /// <summary>
        /// Obtener un string de Resources/idioma
        /// </summary>
        /// <param name="context">El contexto de la actividad activa</param>
        /// <param name="resourceId">Identificador del recurso</param>
        /// <returns>Texto correspondiente al Resourceid</returns>
        public static string GetResourceString(Activity context, int resourceId)
        {
            // Returns an empty string for a null context instead of throwing, so callers can pass
            // a context that may not be there.
            if (context == null)
                return "";

            return context.GetString(resourceId);
        }
        /// <summary>
        /// Obtener un string de Resources/idioma
        /// </summary>
        /// <param name="context">El contexto de la actividad activa</param>
        /// <param name="resourceId">Identificador del recurso</param>
        /// <returns>Texto correspondiente al Resourceid</returns>
        public static string GetResourceString(Context context, int resourceId)
        {
            // Overload for plain Context. It has the same null rule as the Activity overload.
            if (context == null)
                return "";

            return context.GetString(resourceId);
        }
        /// <summary>
        /// Obtener un string de Resources/idioma
        /// </summary>
        /// <param name="context">El contexto de la actividad activa</param>
        /// <param name="resourceId">Identificador del recurso</param>
        /// <returns>Texto correspondiente al Resourceid</returns>
        public static string GetResourceString(ContextWrapper context, int resourceId)
        {
            // Overload for ContextWrapper. It has the same null rule as the other overloads.
            if (context == null)
                return "";

            return context.GetString(resourceId);
        }

        /// <summary>
        /// Método es-ES nos retorna el idioma básico es.
        /// </summary>
        public static string IdBasico(string idIdioma)
        {
            // Input of two characters or fewer comes back unchanged, keeping its original case.
            // Longer input is cut to its first two letters in upper case: "es-ES" gives "ES", and
            // "es" gives "es". A null idIdioma throws.
            string id = idIdioma;
            if (idIdioma.Trim().Length > 2)
                id = idIdioma.Substring(0, 2).ToUpper();

            return id;
        }


    }
}
