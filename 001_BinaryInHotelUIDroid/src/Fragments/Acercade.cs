/*
 * Shows an about screen for the hotel app. It inflates the layout, fills in the hotel name and
 * address from the local hotel record as HTML, and shows the app version and an about image. Two
 * text-and-icon pairs act as buttons. One opens the app's web page in a Social fragment that
 * replaces the main content frame. The other sends a plain-text share through the system chooser.
 * Both actions catch any exception and show its message in a short toast.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Graphics;
using System;
using Android.Content;
using static Binary.InHotel.UI.Droid.Clases.Datos.DataBase;
using Android.Support.V4.App;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Clases.Sistema;
using Binary.InHotel.UI.Droid.Clases.Tipos;
using Android.Net;

namespace Binary.InHotel.UI.Droid.Fragments
{
    public class Acercade : Android.Support.V4.App.Fragment
    {
        #region VARIABLES DE DISEÑO
        
        private Android.App.Activity context = null;
        private View view;
        TextView txtTitulo;
        TextView txtDireccion;
        TextView txtVersion;
        ImageView imgInHotelAppsUrl;
        TextView txtInHotelAppsUrl;
        ImageView imgInHotelShare;
        TextView txtInHotelShare;
        ImageView imgAcercaDe;

        #endregion

        #region EVENTOS
        public Acercade()
        {
            // Keeps this fragment instance across configuration changes such as rotation, but the
            // view is still rebuilt in OnCreateView each time.
            RetainInstance = true;
        }
        #endregion

        #region METODOS
     
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
            base.OnCreateView(inflater, container, savedInstanceState);

            // Inflating with a null root means the root's XML layout parameters are not applied
            // against the container.
            view = inflater.Inflate(Resource.Layout.Acercade, null);
            // The view's context is cast to Activity and kept here. It must be set before
            // CargarInformacion and the click handlers run, because they use it for strings,
            // toasts and the image.
            context = (Android.App.Activity)view.Context;

            txtTitulo = view.FindViewById<TextView>(Resource.Id.txtTituloAcercaDe);
            txtDireccion = view.FindViewById<TextView>(Resource.Id.txtDireccionAcercaDe);
            imgAcercaDe = view.FindViewById<ImageView>(Resource.Id.imgAcercaDe);

            txtInHotelAppsUrl = view.FindViewById<TextView>(Resource.Id.txtInHotelAppsUrl);
            // The text and the icon share one handler, so tapping either one opens the web page;
            // the share pair below works the same way.
            txtInHotelAppsUrl.Click += new EventHandler(varInHotelUrl_Click);

            imgInHotelAppsUrl = view.FindViewById<ImageView>(Resource.Id.imgInHotelAppsUrl);
            imgInHotelAppsUrl.Click += new EventHandler(varInHotelUrl_Click);

            txtInHotelShare = view.FindViewById<TextView>(Resource.Id.txtInHotelShare);
            txtInHotelShare.Click += new EventHandler(varInHotelShare_Click);

            imgInHotelShare = view.FindViewById<ImageView>(Resource.Id.imgInHotelShare);
            imgInHotelShare.Click += new EventHandler(varInHotelShare_Click);

            txtVersion = view.FindViewById<TextView>(Resource.Id.txtVersionAcercaDe);
            txtVersion.Text = VersionAplicacion.VersionName(context);

            CargarInformacion();
            return view;
        }
       
        /// <summary>
        /// If there is no hotel record or a field is null, the name and address become empty
        /// strings, so the views show blank text.
        /// </summary>
        private void CargarInformacion()
        {
            var nombre = "";
            var direccion = "";

            var dbHotel = Hotel.InformacionHotel();
            if (dbHotel != null)
            {
                nombre = dbHotel.Nombre ?? String.Empty;
                direccion = dbHotel.ContactoDireccion ?? String.Empty;
            }

            txtTitulo.TextFormatted = Html.FromHtml(nombre);
            txtDireccion.TextFormatted = Html.FromHtml(direccion);
            // Replace makes a single left-to-right pass, so two line breaks in a row become one
            // and three become two. Assigning plain Text here also drops any styling that FromHtml
            // gave the address.
            txtDireccion.Text = txtDireccion.Text.Replace("\n\n", "\n");

            //Se busca la imagen
            imgAcercaDe.SetImageDrawable(GalleryConfig.CargarImagenAcercaDe(context));
        }

        private void varInHotelUrl_Click(System.Object sender, System.EventArgs e)
        {
            AbrirPaginaWeb();
        }
        private void varInHotelShare_Click(System.Object sender, System.EventArgs e)
        {
            CompartirAplicacion();
        }
        /// <summary>
        /// Loads the app URL from resources and puts the Social fragment into content_frame. Adding
        /// the change to the back stack lets the back button return to this screen.
        /// </summary>
        private void AbrirPaginaWeb()
        {
            try
            {
                var url = context.GetString(Resource.String.UriInHotelApps);
                Android.Support.V4.App.Fragment fragment = new Social(RedesSociales.Web, url);

                var ft = FragmentManager.BeginTransaction();
                ft.SetCustomAnimations(Resource.Animation.abc_slide_in_bottom, Android.Resource.Animation.FadeOut);
                ft.Replace(Resource.Id.content_frame, fragment);
                ft.AddToBackStack(null);
                ft.Commit();

            }
            catch (Exception ex)
            {
                Android.Widget.Toast.MakeText(context, ex.Message, ToastLength.Short).Show();
            }
        }
        private void CompartirAplicacion()
        {
            try
            {
                var intent = new Intent(Android.Content.Intent.ActionSend);
                intent.SetType("text/plain");
                intent.PutExtra(Android.Content.Intent.ExtraSubject, "Subject");
                // The shared text is the share label, a colon, the app name, a blank line, and
                // then the download text; both labels are trimmed.
                intent.PutExtra(Android.Content.Intent.ExtraText, Idioma.GetResourceString(context, Resource.String.txtCompartirAplicacion).Trim() + ": " + Idioma.GetResourceString(context, Resource.String.txtInHotelApps).Trim() + "\n\n" + context.GetString(Resource.String.DownloadInHotelApps));

                StartActivity(Intent.CreateChooser(intent, Idioma.GetResourceString(context, Resource.String.txtCompartirAplicacion)));

            }
            catch (Exception ex)
            {
                Android.Widget.Toast.MakeText(context, ex.Message, ToastLength.Short).Show();
            }
        }
        #endregion
    }
}
