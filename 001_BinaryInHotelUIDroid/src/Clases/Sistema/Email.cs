/*
 * Opens a chooser for an email app with the recipient, subject and body filled in. It shows a
 * dialog instead when no address is given or the launch fails.
 */
using System;
using Android.Content;

namespace Binary.InHotel.UI.Droid.Clases.Sistema
{
    /// <summary>
    /// Enviar un email
    /// </summary>
    public static class Email
    {
        public static void Send(Context ctxt, string email, string asunto, string texto)
        {
            // Mostrar un mensaje de error
            MessageBox msg = new MessageBox();
            string titulo = Idioma.GetResourceString(ctxt, Resource.String.titulo_modal);

            // email must not be null: Trim runs before the try, so a null address throws to the
            // caller instead of showing the dialog.
            if (email.Trim().Length > 0)
            {
                try
                {
                    var email_intent = new Intent(global::Android.Content.Intent.ActionSend);

                    // Sólo se puede enviar el mensaje si se indica un receptor.
                    email_intent.PutExtra(Intent.ExtraEmail, new string[] { email.Trim(), "" });
                    email_intent.PutExtra(Intent.ExtraSubject, asunto);
                    email_intent.PutExtra(Intent.ExtraText, texto);
                    // message/rfc822 limits the chooser to apps that handle email.
                    email_intent.SetType("message/rfc822");

                    ctxt.StartActivity(Intent.CreateChooser(email_intent, Idioma.GetResourceString(ctxt, Resource.String.hotel_email)));
                }
                catch (Exception ex)
                {
                    // Shown when starting the chooser fails. The localized no-email text comes
                    // first, then the exception message.
                    msg.Show(ctxt, Idioma.GetResourceString(ctxt, Resource.String.msgSinEmail) + "\n\n" + ex.Message.Trim(), titulo);
                }
            }
            else
            {
                msg.Show(ctxt, Idioma.GetResourceString(ctxt, Resource.String.email_correo), titulo);
            }
        }
    }
}
