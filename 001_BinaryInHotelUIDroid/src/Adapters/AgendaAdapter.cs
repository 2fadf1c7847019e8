/*
 * Binds a list of agenda events to an expandable list. Each event is one group row showing its
 * time, title and place, with at most one child row holding its description. Both row types are
 * inflated from a layout or reused from the convertView Android passes in. Each call looks up the
 * row's views again and rewrites every value, so a recycled row never keeps another event's
 * content. The view fields only point at the most recently bound row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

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
using Binary.InHotel.Core.Entidades.Localized;

namespace Binary.InHotel.UI.Droid.Adapters
{
    public class AgendaAdapter : BaseExpandableListAdapter
    {
        Activity context;
        TextView txtAgendaEventoHora;
        TextView txtAgendaEventoTitulo;
        TextView txtAgendaEventoUbicacion;
        TextView txtAgendaEventoDescripción;
        ImageView imgGrupoIndicador;
        RelativeLayout relLayout;
        /// <summary>
        /// The caller's list is kept by reference, and group positions index straight into it.
        /// </summary>
        List<Evento> eventos;

        public AgendaAdapter(Activity ctext, List<Evento> ev)
            : base()
        {
            this.context = ctext;
            eventos = ev;
        }

        public override bool HasStableIds { get { return true; } }

        /// <summary>
        /// Group ids are the positions themselves, and GetChildId does the same with child
        /// positions. GetGroup and GetChild return null, so any lookup must go through positions
        /// into eventos.
        /// </summary>
        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override int GroupCount { get {return eventos.Count;} }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null; 
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            Evento ev = eventos[groupPosition];
            View view = convertView;
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.rowAgendaTitulo, null);
            txtAgendaEventoHora = view.FindViewById<TextView>(Resource.Id.txtAgendaEventoHora);
            txtAgendaEventoTitulo = view.FindViewById<TextView>(Resource.Id.txtAgendaEventoTitulo);
            txtAgendaEventoUbicacion = view.FindViewById<TextView>(Resource.Id.txtAgendaEventoUbicacion);
            imgGrupoIndicador = view.FindViewById<ImageView>(Resource.Id.imgGrupoIndicadorAgenda);
            txtAgendaEventoHora.Text = string.Empty;
            // Example: 14:05 shows as "14:05 h" when the selected language is es-ES, and as "02:05
            // PM" otherwise.
            txtAgendaEventoHora.Text = Clases.Configuracion.Idioma.ObtenerFormatoHora(ev.FechaHora);
            txtAgendaEventoTitulo.Text = ev.Titulo ?? string.Empty;
            txtAgendaEventoUbicacion.Text = ev.Lugar ?? string.Empty;
            // The indicator is hidden, not removed, when there is no description, so row layout
            // stays aligned. An expanded event shows the minus icon on its own row.
            if (ev.Descripcion != null && ev.Descripcion.Trim().Length > 0)
            {
                imgGrupoIndicador.Visibility = ViewStates.Visible;
                imgGrupoIndicador.SetImageResource(isExpanded ? Resource.Drawable.iconoExpandableMenos : Resource.Drawable.iconoExpandableMas);
            }
            else
            {
                imgGrupoIndicador.Visibility = ViewStates.Invisible;
            }
            // Both branches set a color, so a recycled row that was expanded is reset to white
            // when collapsed.
            if (isExpanded)
            {
                view.SetBackgroundColor(Clases.Diseño.Tema.Fichas.Grupos.BorderColor());
            }
            else
            {
                view.SetBackgroundColor(Color.White);
            }
           
            return view;

        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        /// <summary>
        /// A null or whitespace-only description gives zero children. This matches the test that
        /// hides the indicator in GetGroupView, so expanding such an event shows no empty row.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            int hijos = 0;
            if (eventos[groupPosition] != null)
            {
                if ((eventos[groupPosition].Descripcion ?? string.Empty).Trim().Length > 0)
                {
                    hijos = 1;
                }            
            }
            return hijos;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        /// <summary>
        /// Only child position 0 can exist, so childPosition is not read and the description comes
        /// from the group's event.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            View view = convertView;
            Evento ev = eventos[groupPosition];
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.rowAgendaDescripcion, null);
            txtAgendaEventoDescripción = view.FindViewById<TextView>(Resource.Id.txtAgendaEventoDescripcion);
            txtAgendaEventoDescripción.Text = ev.Descripcion ?? string.Empty;
            // One pixel of padding on the left, right and bottom and none on top, so the
            // description sits right under its group row.
            view.SetPadding(1, 0, 1, 1);
            return view;
        }
    }
}
