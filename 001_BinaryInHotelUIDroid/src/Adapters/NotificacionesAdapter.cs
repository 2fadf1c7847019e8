/*
 * List adapter with one row per NotificationMessage. GetView inflates a row or reuses convertView,
 * stores that row's controls in fields, then MapearControles fills them for the position. The
 * fields must be set before MapearControles runs, since it writes through them. The row background
 * alternates by position, and unread messages use bold text.
 */
using Android.App;
using Android.Widget;
using Android.Views;
using Binary.InHotel.Core.Services;
using System.Collections.Generic;
using Android.Graphics;

namespace Binary.InHotel.UI.Droid.Adapters
{
    public class NotificacionesAdapter : BaseAdapter<string>
    {
        private Activity context;
        private TextView txtNotificacionFechaHora;
        private TextView txtNotificacionTexto;
        private RelativeLayout relLayNotificaciones;
        private ImageView imgNotificacionEstado;
        private IList<NotificationMessage> notificaciones;

        public NotificacionesAdapter(Activity ctext, IList<NotificationMessage> nots)
        {
            this.context = ctext;
            this.notificaciones = nots;
        }
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Always returns an empty string; row data comes from notificaciones, not from this
        /// indexer.
        /// </summary>
        public override string this[int position]
        {
            get
            {
                return "";
            }
        }

        public override int Count
        {
            get
            {
                return this.notificaciones.Count;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;

            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.ListViewNotificaciones, null);
            }

            // These lookups must happen before MapearControles, which writes to whichever row the
            // fields point at.
            this.txtNotificacionFechaHora = view.FindViewById<TextView>(Resource.Id.notificacionFechaHora);
            this.txtNotificacionTexto = view.FindViewById<TextView>(Resource.Id.notificacionTexto);
            this.relLayNotificaciones = view.FindViewById<RelativeLayout>(Resource.Id.relLayNotificaciones);

            this.imgNotificacionEstado = view.FindViewById<ImageView>(Resource.Id.notificacionEstadoIcono);

            MapearControles(position);

            return view;
        }
        
        private void MapearControles(int position)
        {
            NotificationMessage notificacion = this.notificaciones[position];

            #region COLOR_FILAS_ALTERNOS
            
            // Even positions get the first colour and odd positions the second, so rows 0, 1, 2
            // alternate.
            if (position % 2 == 0) {
                this.relLayNotificaciones.SetBackgroundColor(Color.ParseColor("#E5E5E5"));
            }else{
                this.relLayNotificaciones.SetBackgroundColor(Color.ParseColor("#D8D8D8"));
            }
            #endregion

            // Both styles are set in each branch, so a recycled row never keeps the read or unread
            // style of the message it showed before.
            if (notificacion.Readed)
            {
                this.txtNotificacionFechaHora.SetTypeface(null, TypefaceStyle.Italic);
                this.txtNotificacionTexto.SetTypeface(null, TypefaceStyle.Normal);
            }else
            {
                this.txtNotificacionFechaHora.SetTypeface(null, TypefaceStyle.BoldItalic);
                this.txtNotificacionTexto.SetTypeface(null, TypefaceStyle.Bold);
            }

            // DateTime.ToString uses the current culture's default format.
            this.txtNotificacionFechaHora.Text = notificacion.ReceptionDate.ToString();
            this.txtNotificacionTexto.Text = notificacion.Message ?? string.Empty;

        }
    }
}
