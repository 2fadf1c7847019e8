/*
 * Acts as the launcher: it prepares the shared services and configuration, then routes either to
 * the first-load splash or to the main screen. The Azure platform init runs on a thread-pool task
 * while Insights and the configuration are set up, and it is waited on before routing. When the
 * database file is absent, the configuration is marked as a new install with a 1900-01-01 sync
 * time. The hotel identifier is written and saved on every launch.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Microsoft.WindowsAzure.MobileServices;
using Binary.InHotel.Core.Services;

namespace Binary.InHotel.UI.Droid
{
    [Activity(Theme = "@style/Theme.Splash", MainLauncher = true, NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class Inicio : Activity
    {
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            var azureInitTask = Task.Run(() => { CurrentPlatform.Init(); });

            Xamarin.Insights.Initialize(Xamarin.Insights.DebugModeKey, this.ApplicationContext);

            //Así evitamos que se recree todo el ServiceLocator entre actividades y se pierda la información de las instancias:
            Clases.ServiceLocatorHelper.Initialize();
            ServiceLocator serviceLocator = Clases.ServiceLocatorHelper.TraerServiceLocator();
            IConfigurationService configurationService = serviceLocator.ConfigurationService;

            if (!serviceLocator.FileSystemService.FileExists(configurationService.DatabasePath))
            {
                configurationService.HoraUltimaSincronizacion = new DateTime(1900, 1, 1);
                configurationService.EsNuevaInstalacion = true;
            }
            configurationService.IdentificadorHotel = Clases.Sistema.Identificadores.IdHotel;
            configurationService.GuardarConfiguracion();

            // Blocks the UI thread until CurrentPlatform.Init has finished, so no following
            // activity starts before the mobile services platform is initialized.
            azureInitTask.Wait();

            try
            {
                if (Clases.Sistema.Sincronizacion.EsPrimeraVez())
                {
                    StartActivity(typeof(Inicializacion));
                }
                else
                {
                    Intent intent = new Intent(this, typeof(Activities.MainActivity));
                    string idNotificacion = this.Intent.GetStringExtra("NotificacionMensajeId");
                    if (!string.IsNullOrWhiteSpace(idNotificacion))
                    {
                        // The notification id from the launching intent is stored under the shared
                        // notification cache key and also passed on as the "notificacion" extra.
                        serviceLocator.CacheService.Reemplazar(idNotificacion, Services.Notification.Constants.NotificacionCacheId);
                        intent.PutExtra("notificacion", idNotificacion);
                    }
                    StartActivity(intent);
                }
            }
            catch (Exception ex)
            {
                var excepcion = ex.InnerException ?? ex;
                var mensajeError = new Clases.Sistema.MessageBox();
                mensajeError.Show(this, excepcion.Message, GetString(Resource.String.Error));
            }
        }
    }
}
