/*
 * Loads a stored address into a WebView when the network is available. Otherwise it shows a
 * localized no-connection dialog.
 */
using System;
using Android.Content;
using Android.Webkit;

using Binary.InHotel.UI.Droid.Clases.Sistema;

namespace Binary.InHotel.UI.Droid.Clases.Sistema
{
    public class Url
    {
        public Context ctxt;
        public WebView webV;
        public string url;

        public Url(Context c, WebView w, string u)
        {
            ctxt = c;
            webV = w;
            url = u;
        }

        /// <summary>
        /// Cargar una página que no precisa del control del scrolling
        /// </summary>
        public void Cargar()
        {
            MessageBox msg = new MessageBox();

            try
            {
                // Conexion.Disponible returns false after showing its own error dialog, so a
                // failed check can show two dialogs in turn.
                if (Conexion.Disponible(ctxt))
                    webV.LoadUrl(url);
                else
                    msg.Show(ctxt, Idioma.GetResourceString(ctxt, Resource.String.msgSinConexion), Idioma.GetResourceString(ctxt, Resource.String.titulo_modal));
            }
            catch (Exception ex)
            {
                // Exceptions from LoadUrl are shown in a dialog rather than thrown.
                msg.Show(ctxt, ex.Message, Idioma.GetResourceString(ctxt, Resource.String.titulo_modal));
            }
        }
    }
}
