using Binary.InHotel.Core.Services;
using System;

namespace Binary.InHotel.UI.Droid.Clases.Sistema
{
    /// <summary>
    /// Data sync timing, read from the time of the last sync that fully succeeded.
    /// </summary>
    public static class Sincronizacion
    {
        public static bool EsPrimeraVez()
        {
            // The configuration keeps 1900-01-01 until a sync has completed.
            return UltimaSincronizacion() <= new DateTime(1900, 1, 1);
        }

        public static DateTime UltimaSincronizacion()
        {
            ServiceLocator serviceLocator = ServiceLocatorHelper.TraerServiceLocator();
            return serviceLocator.ConfigurationService.HoraUltimaSincronizacion;
        }

        public static bool EsNecesario()
        {
            // Same 4-hour window as the weather. A failed sync leaves the time as it was, so the
            // next check asks again.
            return DateTime.Now > UltimaSincronizacion().AddHours(4);
        }
    }
}
