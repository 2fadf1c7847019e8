/*
 * Shows a simple alert dialog with a single Aceptar button. When the instance is built with
 * closeApp true, pressing that button ends the process.
 */
using Android.Content;

namespace Binary.InHotel.UI.Droid.Clases.Sistema
{
    public class MessageBox
    {
        /// <summary>
        /// False when the parameterless constructor is used, so Aceptar just dismisses the dialog.
        /// </summary>
        bool closeAceptar;

        public MessageBox()
        {
        }

        public MessageBox(bool closeApp)
        {
            closeAceptar = closeApp;
        }

        public void Show(Context contxt, string mensaje, string titulo)
        {
            Show(contxt, mensaje, titulo, true);
        }

        public void Show(Context contxt, string mensaje, string titulo, bool noModal)
        {
            // Mostrar un mensaje de error
            var builder = new Android.App.AlertDialog.Builder(contxt);

            builder.SetIconAttribute(global::Android.Resource.Attribute.AlertDialogIcon);
            builder.SetTitle(titulo);
            // noModal true lets the back key or a touch outside cancel the dialog. The
            // three-argument Show always passes true.
            builder.SetCancelable(noModal);
            builder.SetMessage(mensaje);
            builder.SetPositiveButton("Aceptar", Aceptar_Clicked);

            builder.Show();
        }

        void Aceptar_Clicked(object sender, DialogClickEventArgs e)
        {
            // Aceptar
            if (closeAceptar)
                System.Environment.Exit(0);
        }
    }
}
