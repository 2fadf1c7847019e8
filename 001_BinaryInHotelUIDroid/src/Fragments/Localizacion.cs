using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;

using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Clases.Controles;
using Binary.InHotel.UI.Droid.Clases.Datos;
using Binary.InHotel.UI.Droid.Clases.Diseño;
using Binary.InHotel.UI.Droid.Clases.Sistema;
using Binary.InHotel.UI.Droid.Clases.Tipos;

using Fragment = Android.Support.V4.App.Fragment;
using Log = Xamarin.Insights;
using DialogInterface = Android.Content.IDialogInterface;

namespace Binary.InHotel.UI.Droid.Fragments
{
    /// <summary>
    /// Pantalla de Localización
    /// </summary>
    public class Localizacion : Fragment
    {
        private View view;
        private Activity context;
        private WebView webView;
        private ProgressBar prgBar;
        private TextView txtInforErrorCarga;

        /// <summary>
        /// RetainInstance keeps this instance across configuration changes. The view held in a
        /// field lets OnCreateView return the same tree instead of inflating again, while the
        /// fragment stays with the activity that tree was inflated for.
        /// </summary>
        public Localizacion()
        {
            RetainInstance = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
            base.OnCreateView(inflater, container, savedInstanceState);
            // The already-inflated tree is reused, so the lookups below run only once per
            // activity; a new activity, after a rotation, gets a tree of its own.
            if (view != null && context == Activity)
            {
                return view;
            }

            view = inflater.Inflate(Resource.Layout.tab_Localizacion, null);
            context = (Activity)view.Context;

            prgBar = view.FindViewById<ProgressBar>(Resource.Id.Localizacion_prgBar);
            txtInforErrorCarga = view.FindViewById<TextView>(Resource.Id.Localizacion_txtInformacionErrorCarga);
            webView = view.FindViewById<WebView>(Resource.Id.Localizacion_webView);

            return view;
        }

        public override void OnStart()
        {
            // The WebView is configured and loaded on every start, so the map reloads each time
            // the screen becomes visible again.
            ConfigurarWebView();

            base.OnStart();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            MenuSuperior.Crear(menu, inflater, Clases.Tipos.Secciones.Localizacion);
        }

        private void ConfigurarWebView()
        {
            // The URL is the map base identifier followed by the hotel's location string.
            var localizacion = DataBase.Hotel.Localizacion();
            var url = Identificadores.IdUrlGoogleMaps + localizacion;
            if (localizacion == null || localizacion.Trim().Length == 0)
            {
                ErrorInfo();
                return;
            }
            var hayConn = Conexion.Disponible(context);
            // Without a connection, the error text replaces both the map and the progress bar.
            if (!hayConn)
            {
                ErrorInfo();
                return;
            }

            txtInforErrorCarga.Visibility = ViewStates.Gone;
            webView.Visibility = ViewStates.Visible;

            MyWebView.Inicializar(webView, prgBar);

            // The page load is requested on the UI thread, the only one a WebView accepts calls from.
            webView.LoadUrl(url);
        }

        private void ErrorInfo()
        {
            txtInforErrorCarga.Visibility = ViewStates.Visible;
            prgBar.Visibility = ViewStates.Invisible;
            webView.Visibility = ViewStates.Gone;
            txtInforErrorCarga.Text = Idioma.GetResourceString(context, Resource.String.mensaje_error_carga_pagina);
        }

        /// <summary>
        /// An empty or blank message is replaced by the generic page-load error text. A null
        /// message throws at Trim.
        /// </summary>
        private void MostrarAlertDialog(string mensaje)
        {
            if (mensaje.Trim().Length == 0)
            {
                mensaje = Idioma.GetResourceString(context, Resource.String.mensaje_error_carga_pagina);
            }
            var dialogBox = new AlertDialog.Builder(context);
            dialogBox.SetIconAttribute(Android.Resource.Attribute.AlertDialogIcon);
            dialogBox.SetTitle(Idioma.GetResourceString(context, Resource.String.basedatos_avisotitulo));
            dialogBox.SetMessage(mensaje);
            dialogBox.SetPositiveButton(Idioma.GetResourceString(context, Resource.String.basedatos_aceptar), (c, e) => { });
            dialogBox.Show();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
