using Android.Graphics;
using Android.Webkit;
using Android.Widget;
using System;

namespace Binary.InHotel.UI.Droid.Clases.Controles
{
    /// <summary>
    /// Shows the progress bar while a page loads and hides it once loading ends.
    /// </summary>
    public class MyWebViewClient : WebViewClient
    {
        private ProgressBar _progressBar;

        public MyWebViewClient(ProgressBar progressBar)
        {
            _progressBar = progressBar;
        }

        public MyWebViewClient()
        {
            _progressBar = null;
        }

        public override void OnPageFinished(WebView view, string url)  // Para cuando finaliza de cargar la página.
        {  
            if (_progressBar != null)
            {
                //Hacer invisible la barra de progreso de carga.
                _progressBar.Visibility = Android.Views.ViewStates.Gone;
                _progressBar.Progress = 100;
            }

            base.OnPageFinished(view, url);
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)  // Para cuando comienza a cargar una página.
        {  
            if (_progressBar != null)
            {
                //Hacer visible la barra de progreso de carga.
                _progressBar.Visibility = Android.Views.ViewStates.Visible;
                _progressBar.Progress = 0;
            }

            base.OnPageStarted(view, url, favicon);
        }
    }

    public static class MyWebView
    {
        /// <summary>
        /// Inicializar la web.
        /// </summary>
        public static void Inicializar(WebView vWeb)
        {
            Inicializar(vWeb, null);
        }

        /// <summary>
        /// Inicializar la web con la barra de progreso para cuando comienza a cargar y cuando finaliza de cargar.
        /// </summary>
        public static void Inicializar(WebView vWeb, ProgressBar prgBar)
        {
            // Settings are applied to whatever WebView is passed in. Without a progress bar the
            // existing client is kept.
            vWeb.Settings.JavaScriptEnabled = true;
            vWeb.Settings.SetSupportZoom(true);
            vWeb.Settings.BuiltInZoomControls = true;
            // The cache is used even when stale and the network only on a miss, so content can be
            // out of date.
            vWeb.Settings.CacheMode = CacheModes.CacheElseNetwork;
            vWeb.SetLayerType(Android.Views.LayerType.Hardware, null);  // ACTIVAR ACELERACIÓN POR HARDWARE EN LA VENTA QUE SE LA PASES

            if (prgBar != null)
            {
                vWeb.SetWebViewClient(new MyWebViewClient(prgBar));
            }
        }
    }
}
