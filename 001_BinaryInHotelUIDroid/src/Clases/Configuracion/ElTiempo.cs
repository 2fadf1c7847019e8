/*
 * Keeps the time of the last weather sync in the configuration service and decides from it whether
 * a new sync is due. It also supplies the temperature units and their display format.
 */
using Binary.InHotel.Core.Services;
using Binary.InHotel.UI.Droid.Clases.OpenWeather;
using System;

namespace Binary.InHotel.UI.Droid.Clases.Configuracion
{
    public static class ElTiempo
    {
        public static void Marcar(DateTime dt)
        {
            ServiceLocator serviceLocator = ServiceLocatorHelper.TraerServiceLocator();
            serviceLocator.ConfigurationService.HoraUltimaSincronizacionMeteorologica = dt;
        }

        public static DateTime UltimaActualizazion()
        {
            ServiceLocator serviceLocator = ServiceLocatorHelper.TraerServiceLocator();
            return serviceLocator.ConfigurationService.HoraUltimaSincronizacionMeteorologica;
        }

        /// <summary>
        /// Checking also records the sync: when it returns true, it stores now as the last sync
        /// time. Example: after a sync at 08:00, a call at 12:30 returns true and moves the mark to
        /// 12:30. A call at 13:00 then returns false.
        /// </summary>
        public static bool EsNecesarioActualizar()
        {
            bool requiereActualizarse = false;
            DateTime now = DateTime.Now;
            DateTime lastUpdated = UltimaActualizazion();
            lastUpdated = lastUpdated.AddHours(4); //Sincronizar cada 4 horas
            if (now > lastUpdated)
            {
                requiereActualizarse = true;
                Marcar(now);
            }
            return requiereActualizarse;
        }

        public static Units UnidadesTemperatura()
        {
            return Units.Metric;
        }

        /// <summary>
        /// The {0:0} format rounds to whole degrees, so 21.6 shows as "22 °C". Any unit other than
        /// Imperial keeps the Celsius format.
        /// </summary>
        public static string UnidadesTemperaturaFormato(Units uni)
        {
            string formatoTemperatura = "{0:0} °C";
            switch (uni)
            {
                case Units.Metric:
                    formatoTemperatura = "{0:0} °C";
                    break;
                case Units.Imperial:
                    formatoTemperatura = "{0:0} °F";
                    break;
                default:
                    break;
            }

            return formatoTemperatura;
        }

        
    }
}
