using Android.Content;

namespace Binary.InHotel.UI.Droid.Clases.Sistema
{
    /// <summary>
    /// Shows a notification's text in a dialog with a single Aceptar button. When closeApp is
    /// true, pressing it ends the process, as in MessageBox.
    /// </summary>
    public class NotificacionDialog
    {
        Context context;
        string titulo;
        string mensaje;
        bool closeAceptar;

        public NotificacionDialog(Context contxt, string titulo, string mensaje, bool closeApp)
        {
            this.context = contxt;
            this.titulo = titulo;
            this.mensaje = mensaje;
            closeAceptar = closeApp;
        }

        public void Show()
        {
            var builder = new Android.App.AlertDialog.Builder(context);

            builder.SetTitle(titulo);
            builder.SetMessage(mensaje);
            builder.SetPositiveButton(Idioma.GetResourceString(context, Resource.String.basedatos_aceptar), Aceptar_Clicked);

            builder.Show();
        }

        void Aceptar_Clicked(object sender, DialogClickEventArgs e)
        {
            if (closeAceptar)
                System.Environment.Exit(0);
        }
    }
}
