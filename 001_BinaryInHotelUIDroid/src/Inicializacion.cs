/*
 * Runs the first-load splash. Once the activity is visible, it checks connectivity and downloads
 * the app's data behind a progress dialog. It then stores the default language, refreshes the
 * notification tags and opens the main activity with a fade. Any failure along that chain,
 * including a missing connection, ends in a localized error dialog instead of navigation.
 */
using Android.App;
using Android.Content.PM;

using Idioma = Binary.InHotel.UI.Droid.Clases.Idioma;

namespace Binary.InHotel.UI.Droid
{
    [Activity(Label = "", Theme = "@style/Theme.Fullscreen", NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class Inicializacion : Activity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            // Runs before base.OnCreate and before any layout is inflated, so the Splash layout
            // and strings are resolved under the chosen language.
            Idioma.Establecer(this);

            base.OnCreate(savedInstanceState);

            // Android requires window features to be requested before content is set, so this call
            // must stay ahead of SetContentView.
            RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);

            SetContentView(Resource.Layout.Splash);
        }
        protected override void OnResume()
        {
            base.OnResume();
        }
        protected override void OnStop()
        {
            base.OnStop();
        }
        /// <summary>
        /// Because this override is async void, exceptions after an await cannot reach any caller,
        /// so the catch below handles every failure of the sequence.
        /// </summary>
        protected override async void OnPostResume()
        {
            base.OnPostResume();
            try
            {
                if (!Clases.Sistema.Conexion.HayConexion(this))
                {
                    // Throwing here skips the download and sends the localized no-connection text
                    // straight to the error dialog.
                    throw new System.Exception(Idioma.GetResourceString(this, Resource.String.CheckInternet));
                }
                string titulo = Idioma.GetResourceString(this, Resource.String.Bienvenido);
                string mensaje = Idioma.GetResourceString(this, Resource.String.CargandoDatos);
                // The dialog is dismissed when the download ends, whether it succeeds or throws, so
                // it never stays on screen over the error message.
                using (var dialogo = ProgressDialog.Show(this, titulo, mensaje, true))
                {
                    try
                    {
                        await Clases.Datos.DataBase.CargarDatosAsync();
                    }
                    finally
                    {
                        dialogo.Dismiss();
                    }
                }
                Clases.Configuracion.Idioma.Guardar(Clases.Idiomas.IdiomaPredeterminadoAplicacion());

                await Clases.ServiceLocatorHelper.TraerServiceLocator().NotificationService.UpdateTagsAsync();

                StartActivity(typeof(Activities.MainActivity));

                OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
            }
            catch (System.Exception ex)
            {
                string titulo = Idioma.GetResourceString(this, Resource.String.Error);
                var excepcion = ex.InnerException ?? ex;
                var mensajeError = new Clases.Sistema.MessageBox(true);
                mensajeError.Show(this, excepcion.Message, titulo);
            }
        }
    }
}
