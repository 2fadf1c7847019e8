/*
 * Gives access to the shared ServiceLocator, creating it with a DependencyInjectionContainer the
 * first time it is needed.
 */
using Android.Content;

using Binary.InHotel.Core.IoC;
using Binary.InHotel.Core.Services;

namespace Binary.InHotel.UI.Droid.Clases
{
    public static class ServiceLocatorHelper
    {
        /// <summary>
        /// Retorna el ServiceLocator, nos permite recuperar cualquier método de los que disponemos.
        /// </summary>
        /// <returns>Binary.InHotel.Core.Services.ServiceLocator</returns>
        public static Binary.InHotel.Core.Services.ServiceLocator TraerServiceLocator()
        {
            // Runs first, so GetServiceLocator below always finds an initialized locator.
            Initialize();

            Binary.InHotel.Core.Services.ServiceLocator serviceLocator = Binary.InHotel.Core.Services.ServiceLocator.GetServiceLocator();

            // Reads ConfigurationService only so that its getter runs, and discards the value.
            _ = serviceLocator.ConfigurationService;

            return serviceLocator;
        }

        public static void Initialize()
        {
            // Initializes only when no locator exists yet, so repeated calls keep the first
            // instance.
            if (ServiceLocator.GetServiceLocator() != null)
                return;

            ServiceLocator.Initialize(new DependencyInjectionContainer());
        }
    }
}
