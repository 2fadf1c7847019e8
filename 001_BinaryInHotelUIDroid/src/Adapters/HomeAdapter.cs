/*
 * Drives the home menu as an expandable list. Each group is a menu section and each child is one
 * of that section's fichas. Group rows show the section's name and icon, and switch between a
 * normal and a selected look when expanded. The indicator icon shows whether the section has
 * fichas. Widget sections get a freshly inflated group row that is left unbound, and child rows
 * show only the ficha's name.
 */
using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Binary.InHotel.Core.Entidades.Localized;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Clases.Datos;
using Binary.InHotel.UI.Droid.Clases.Diseño;
using Binary.InHotel.UI.Droid.Clases.Diseño.Tema.Home;
using Binary.InHotel.UI.Droid.Clases.Tipos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Binary.InHotel.UI.Droid.Adapters
{
    public class HomeAdapter : BaseExpandableListAdapter
    {
        //Declaracion de Variables Globales
        Activity context;
        TextView txtSeccionTitulo;        
        ImageView imgSeccion;

        TextView txtSubseccionTitulo;
        /// <summary>
        /// The caller's section list is kept by reference, and group positions index straight into
        /// it.
        /// </summary>
        List<SeccionMenu> secciones;
        ImageView imgGrupoIndicador;
        RelativeLayout relLayoutGrupo;
        SeccionesDiseño diseño;

        public HomeAdapter(Activity ctext, List<SeccionMenu> grp, SeccionesDiseño dis)
            : base()
        {
            this.context = ctext;
            this.secciones = grp;
            this.diseño = dis;
        }

        public override bool HasStableIds { get { return true; } }

        /// <summary>
        /// Ids are the positions themselves, here and in GetChildId, so a child id is unique only
        /// within its group. GetGroup and GetChild return null, so lookups must go through
        /// positions.
        /// </summary>
        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override int GroupCount { get { return secciones.Count; } }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            SeccionMenu seccion = secciones[groupPosition];
            View view = convertView;
            if (view == null || seccion.seccionTipo == Secciones.Widgets)
                view = context.LayoutInflater.Inflate(Resource.Layout.rowModuloGrupo, null);

            // Widget sections keep the inflated row unfilled, so they get a new row above; a
            // recycled row would still show the previous section's content.
            if (seccion.seccionTipo != Secciones.Widgets)
            {
                relLayoutGrupo = view.FindViewById<RelativeLayout>(Resource.Id.relLayoutGrupoModulo);
                relLayoutGrupo.SetBackgroundColor(Grupos.BackColor());
                txtSeccionTitulo = view.FindViewById<TextView>(Resource.Id.txtModuloGrupoTitulo);
                txtSeccionTitulo.Text = seccion.Nombre?.Trim() ?? string.Empty;
                imgSeccion = view.FindViewById<ImageView>(Resource.Id.imgModuloGrupo);
                // Expanding changes three things together: the background, the text style and the
                // icon variant. Each branch sets all three, so a recycled row is fully reset
                // whichever state it had before.
                Color back;
                if (isExpanded)
                {
                    back = Grupos.SelectedBackColor();
                    txtSeccionTitulo.SetTextAppearance(context, Resource.Style.subMenu_Selected);
                    imgSeccion.SetImageResource(Iconos.GetIconoSeccion(seccion, SeccionesDiseño.HomeSelected));
                }
                else
                {
                    back = Grupos.BackColor();
                    txtSeccionTitulo.SetTextAppearance(context, Resource.Style.subMenu);
                    imgSeccion.SetImageResource(Iconos.GetIconoSeccion(seccion, SeccionesDiseño.Home));
                }
                relLayoutGrupo.SetBackgroundColor(back);
                imgGrupoIndicador = view.FindViewById<ImageView>(Resource.Id.imgModuloIndicador);

                // Sections with fichas show the light plus icon (the dark one on their own row
                // when expanded) and the rest the light minus icon, as a sign of whether they can
                // expand.
                if (seccion.Fichas != null && seccion.Fichas.Count > 0)
                {
                    imgGrupoIndicador.SetImageResource(isExpanded ? Resource.Drawable.iconoExpandableMas : Resource.Drawable.iconoExpandableMasClaro);
                }
                else
                {
                    imgGrupoIndicador.SetImageResource(Resource.Drawable.iconoExpandableMenosClaro);
                }
            }
            return view;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        /// <summary>
        /// A section whose Fichas is null reports zero children, so it has no child rows to show.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            int hijos = 0;
            SeccionMenu seccion = secciones[groupPosition];
            if (seccion.Fichas != null) { hijos = seccion.Fichas.Count; };
            return hijos;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null)
                view = context.LayoutInflater.Inflate(Resource.Layout.rowModuloFicha, null);
            
            SeccionMenu seccion = secciones[groupPosition];
            // childPosition comes from the range GetChildrenCount reported for this group, that is
            // 0 to Fichas.Count - 1. ElementAt reads the ficha at that index.
            Ficha ficha = seccion.Fichas.ElementAt(childPosition);
            if (seccion.Fichas.Count > 0)
            {
                txtSubseccionTitulo = view.FindViewById<TextView>(Resource.Id.txtModuloFichaTitulo);
                // A ficha without a name shows empty text rather than the name left over from a
                // recycled row.
                txtSubseccionTitulo.Text = ficha.Nombre ?? string.Empty;
            }
            return view;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        /// <summary>
        /// Every child row is selectable, so child clicks reach the list's listener.
        /// </summary>
        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

    }
}
