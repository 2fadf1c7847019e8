/*
 * Shows the notifications held by the notifications store service, which it gets from
 * ServiceLocatorHelper when constructed. Each resume reloads the list, showing a "none" text
 * instead of the list when it is empty. Tapping a row shows the message in a dialog titled with
 * the hotel name, marks it read, saves the store and checks the row. The store is saved again when
 * the fragment is destroyed.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

using Binary.InHotel.UI.Droid.Adapters;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Clases.Datos;
using Binary.InHotel.UI.Droid.Clases.Diseño;
using Binary.InHotel.UI.Droid.Clases.Sistema;
using Binary.InHotel.UI.Droid.Clases.Tipos;

using Newtonsoft.Json;

using Fragment = Android.Support.V4.App.Fragment;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using INotificationsStoreService = Binary.InHotel.Core.Services.INotificationsStoreService;
using NotificationMessage = Binary.InHotel.Core.Services.NotificationMessage;
using ServiceLocator = Binary.InHotel.Core.Services.ServiceLocator;
using Log = Xamarin.Insights;

namespace Binary.InHotel.UI.Droid.Fragments
{
    /// <summary>
    /// Pantalla Notificaciones
    /// </summary>
    public class Notificaciones : Fragment
    {
        #region Propiedades

        /// <summary>
        /// Hosting activity, taken from the inflated view's context.
        /// </summary>
        private Activity context;
        /// <summary>
        /// List from the last GetNotifications call. The adapter is built from the same list, so
        /// row positions index into it.
        /// </summary>
        private IList<NotificationMessage> notificaciones;
        /// <summary>
        /// Obtained once in the constructor, so the parameterless constructor gets it too.
        /// </summary>
        private INotificationsStoreService notService;
        private FragmentManager supportFragmentManager;
        private LinearLayout linLayNotificacionesCabecera;
        private TextView txtNotificacionesNoHay;
        private ListView lisViewNotificaciones;
        private IncioOrigen inicioOrigen;

        public Notificaciones(FragmentManager frg, IncioOrigen origen)
        {
            RetainInstance = true;
            supportFragmentManager = frg;
            var serviceLocator = ServiceLocatorHelper.TraerServiceLocator();
            notService = serviceLocator.NotificationsStoreService;
            this.inicioOrigen = origen;
        }

        /// <summary>
        /// Used by the system to recreate the fragment, after the process was killed in the
        /// background. This screen reads neither the fragment manager nor the origin.
        /// </summary>
        public Notificaciones() : this(null, IncioOrigen.MenuSuperior)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = inflater.Inflate(Resource.Layout.tab_Notificaciones, null);
            context = (Activity)view.Context;
            linLayNotificacionesCabecera = view.FindViewById<LinearLayout>(Resource.Id.Notificaciones_linLayCabecera);
            linLayNotificacionesCabecera.SetBackgroundColor(Clases.Diseño.Tema.Notificaciones.Elementos.BackColor());
            txtNotificacionesNoHay = view.FindViewById<TextView>(Resource.Id.Notificaciones_txtInformacionNoHay);
            lisViewNotificaciones = view.FindViewById<ListView>(Resource.Id.Notificaciones_lsitview);
            // Single choice lets SetItemChecked keep one row checked at a time.
            lisViewNotificaciones.ChoiceMode = ChoiceMode.Single;
            lisViewNotificaciones.ItemClick += LisViewNotificaciones_ItemClick;
            return view;
        }

        private void LisViewNotificaciones_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var titulo = DataBase.Hotel.HotelNombre();
            // e.Position indexes the list the adapter shows, since CargarNotificaciones set both
            // from one call.
            var message = notificaciones[e.Position].Message;
            var notiMessage = new NotificacionDialog(context, titulo, message, false);
            notiMessage.Show();
            // The item is marked read before the store is saved, so the saved state includes the
            // flag.
            notificaciones[e.Position].Readed = true;
            notService.SaveNotifications();
            lisViewNotificaciones.SetItemChecked(e.Position, true);
        }

        /// <summary>
        /// Reloading on each resume picks up notifications that arrived while the screen was away.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            CargarNotificaciones();
        }

        /// <summary>
        /// Saves the store once more before the fragment goes away.
        /// </summary>
        public override void OnDestroy()
        {
            notService.SaveNotifications();
            base.OnDestroy();
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            MenuSuperior.Crear(menu, inflater, Clases.Tipos.Secciones.Notificaciones);
        }

        #endregion


        #region Metodos privados

        private void CargarNotificaciones()
        {
            notificaciones = notService.GetNotifications();

            // With an empty result the "none" text replaces the list, and the previous adapter is
            // left unchanged.
            if (notificaciones.Count == 0)
            {
                txtNotificacionesNoHay.Visibility = ViewStates.Visible;
                lisViewNotificaciones.Visibility = ViewStates.Gone;
            }
            else
            {
                txtNotificacionesNoHay.Visibility = ViewStates.Gone;
                lisViewNotificaciones.Visibility = ViewStates.Visible;
                lisViewNotificaciones.Adapter = new NotificacionesAdapter(context, notificaciones);
            }
        }

        #endregion
    }
}
