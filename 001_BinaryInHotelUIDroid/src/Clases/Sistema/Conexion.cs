/*
 * Checks whether the device has an active network that is both connected and available. Disponible
 * shows any exception in a dialog, while HayConexion lets exceptions propagate to the caller.
 */
using Android.Content;
using Android.Net;
using System;

using Binary.InHotel.UI.Droid.Clases.Sistema;

namespace Binary.InHotel.UI.Droid.Clases.Sistema
{
    static public class Conexion
    {
        /// <summary>
        /// Retorna true si hay red.
        /// </summary>
        /// <returns>true si hay red</returns>
        public static bool Disponible(Context ctxt)
        {
            bool hayConexion = false;
            try
            {
                // Estado de las conexiones
                ConnectivityManager connectivityManager = (ConnectivityManager)ctxt.GetSystemService(Context.ConnectivityService);
                // ActiveNetworkInfo is null when there is no default network, which counts as no
                // connection.
                NetworkInfo activeNetworkInfo = connectivityManager.ActiveNetworkInfo;

                // All three conditions must hold, so a network that exists but is not connected
                // still gives false.
                if (activeNetworkInfo != null && activeNetworkInfo.IsConnected && activeNetworkInfo.IsAvailable)
                    hayConexion = true;
            }
            catch (AggregateException ae)
            {
                // Mostrar un mensaje de error
                MessageBox mb = new MessageBox();
                mb.Show(ctxt, ae.InnerException.Message, Idioma.GetResourceString(ctxt, Resource.String.titulo_modal));
            }
            catch (Exception ex)
            {
                // Mostrar un mensaje de error
                MessageBox msg = new MessageBox();
                msg.Show(ctxt, ex.Message, Idioma.GetResourceString(ctxt, Resource.String.titulo_modal));
            }

            // Stays false after any caught exception, so a failed check reads the same as no
            // network.
            return hayConexion;
        }

        /// <summary>
        /// Comprobar estado de la red
        /// </summary>
        public static bool HayConexion(Context ctxt)
        {
            // Estado de las conexiones
            ConnectivityManager connectivityManager = (ConnectivityManager)ctxt.GetSystemService(Context.ConnectivityService);
            // No try here: a failing system-service lookup throws to the caller instead of showing
            // a dialog.
            NetworkInfo activeNetworkInfo = connectivityManager.ActiveNetworkInfo;

            return activeNetworkInfo != null && activeNetworkInfo.IsConnected && activeNetworkInfo.IsAvailable;
        }
    }
}
