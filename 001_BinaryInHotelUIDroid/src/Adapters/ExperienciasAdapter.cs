/*
 * Fills a flat list with hotel guest reviews, one row per entry showing the rating, the guest's
 * name, the date and the comment. GetView inflates or reuses the row and stores its child views in
 * fields. It then calls MapearControles, which writes into those fields, so the two steps must run
 * in that order.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

using Binary.InHotel.Core;
using Binary.InHotel.Core.Entidades;
using Binary.InHotel.UI.Droid.Clases;

namespace Binary.InHotel.UI.Droid.Adapters
{
    public class ExperienciasAdapter : BaseAdapter<string>
    {
        Activity context;
        RatingBar ratBarExperienciaValoracion;
        TextView txtExperienciaNombreCliente;
        TextView txtExperienciaFechaRegistro;
        TextView txtExperienciaTextoComentario;
        RelativeLayout relativeLayOutRow;
        List<HotelExperiencia> experiencias;

        public ExperienciasAdapter(Activity ctext, List<HotelExperiencia> exp)
            : base()
        {
            this.context = ctext;
            experiencias = exp;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// The string item type is not used here. The indexer returns an empty string for every
        /// position, and rows are bound from the experiencias list instead.
        /// </summary>
        public override string this[int position]
        {
            get { return ""; }
        }

        public override int Count
        {
            get { return experiencias.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.rowExperiencia, null);
            ratBarExperienciaValoracion = view.FindViewById<RatingBar>(Resource.Id.ratBarExperiencias);
            txtExperienciaNombreCliente = view.FindViewById<TextView>(Resource.Id.txtExperienciaNombreCliente);
            txtExperienciaFechaRegistro = view.FindViewById<TextView>(Resource.Id.txtExperienciaFechaRegistro);
            txtExperienciaTextoComentario = view.FindViewById<TextView>(Resource.Id.txtExperienciaTextoComentario);
            relativeLayOutRow = view.FindViewById<RelativeLayout>(Resource.Id.relExperiencia);
            MapearControles(position);
            return view;
        }

        /// <summary>
        /// Example: positions 0 and 2 get the first gray and positions 1 and 3 the second, so
        /// neighbouring rows always differ. Every branch sets a color, so a recycled row never
        /// keeps its old one.
        /// </summary>
        private void MapearControles(int position)
        {
            if (position % 2 == 0)
            {
                relativeLayOutRow.SetBackgroundColor(Color.ParseColor("#E5E5E5"));
            }
            else
            {
                relativeLayOutRow.SetBackgroundColor(Color.ParseColor("#D8D8D8"));
            }

            // Calificacion is cast to float for the RatingBar. The date uses the short date format
            // of the current culture.
            ratBarExperienciaValoracion.Rating = (float)experiencias[position].Calificacion;
            txtExperienciaNombreCliente.Text = experiencias[position].NombreCliente ?? string.Empty;
            txtExperienciaFechaRegistro.Text = experiencias[position].Fecha.ToShortDateString();
            txtExperienciaTextoComentario.Text = experiencias[position].Comentario ?? string.Empty;
        }
    }
}
