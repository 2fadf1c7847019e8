/*
 * Expandable list adapter where each FichaElemento is a group and its Subelementos are the
 * children. Group and child views both reuse convertView and are painted with the theme's group
 * border colour. A group row shows its name, styled by the expanded state, and an expand indicator
 * when it has subelements. A child row shows an optional icon and its name rendered from HTML,
 * with padding that depends on whether it is the last child.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Widget;
using Android.Views;
using Binary.InHotel.Core.Entidades.Localized;
using Binary.InHotel.UI.Droid.Clases.Datos;
using Binary.InHotel.UI.Droid.Fragments;
using Binary.InHotel.UI.Droid.Clases.Tipos;
using System;
using Android.Support.V4.Widget;
using Android.Support.V4.App;
using Android.Graphics;
using Android.Text;

namespace Binary.InHotel.UI.Droid.Adapters
{
    public class SeccionesAdapter : BaseExpandableListAdapter
    {
        Activity context;
        /// <summary>
        /// The widget fields are overwritten each time a row is built, so they point at the
        /// controls of the last view built.
        /// </summary>
        private TextView txtElementoTitulo = null;
        private ImageView imgSubelemento = null;
        private TextView txtSubelemento = null;
        private ImageView imgElementoGrupoIndicador = null;
        private SeccionesDiseño diseño;

        /// <summary>
        /// Groups in display order; positions are used as group ids.
        /// </summary>
        List<FichaElemento> fichaElemento;
        public SeccionesAdapter(Activity ctext, List<FichaElemento> fichaEls, SeccionesDiseño dis)
        {
            this.context = ctext;
            this.fichaElemento = fichaEls;
            this.diseño = dis;
        }

        public override bool HasStableIds
        {
            get { return true; }
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override int GroupCount
        {
            get
            {
                return fichaElemento.Count();
            }
        }

        /// <summary>
        /// Sets the background colour on every call, before the null check, so a null entry still
        /// gets the border colour.
        /// </summary>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            FichaElemento fs = fichaElemento[groupPosition];
            View view = convertView;
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.ListViewSeccionGrupo, null);
            }

            view.SetBackgroundColor(Clases.Diseño.Tema.Fichas.Grupos.BorderColor());

            txtElementoTitulo = view.FindViewById<TextView>(Resource.Id.grupoTitulo);

            if (fs != null)
            {
                if (isExpanded)
                {
                    // Reuses the side menu's group text styles: selected while expanded, normal
                    // otherwise.
                    txtElementoTitulo.SetTextAppearance(context, Resource.Style.MenuLateralGrupoSeleccionado);
                }
                else
                {
                    txtElementoTitulo.SetTextAppearance(context, Resource.Style.MenuLateralGrupoNormal);
                }
                
                txtElementoTitulo.Text = fs.Nombre ?? string.Empty;
                // A whitespace-only or missing name removes all padding from the group row.
                if (txtElementoTitulo.Text.Trim().Length == 0)
                {
                    view.SetPadding(0, 0, 0, 0);
                }

                imgElementoGrupoIndicador = view.FindViewById<ImageView>(Resource.Id.grupoIndicador);

                // Only groups with subelements show the expand indicator, which points up while the
                // group is expanded and forward otherwise.
                if (fs.Subelementos != null && fs.Subelementos.Count > 0)
                {
                    this.imgElementoGrupoIndicador.Visibility = ViewStates.Visible;
                    this.imgElementoGrupoIndicador.SetImageResource(isExpanded ? Resource.Drawable.p_menu_relativolayout_grupo_indicador_arriba : Resource.Drawable.p_menu_relativolayout_grupo_indicador_delante);
                }else
                {
                    this.imgElementoGrupoIndicador.Visibility = ViewStates.Invisible;
                }
            }

            return view;
        }


        /// <summary>
        /// Returns no data object; callers read fichaElemento directly.
        /// </summary>
        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return null;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }
        /// <summary>
        /// A group with null Subelementos reports 0 children, so GetChildView is never called for
        /// it.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            int size = 0;
            FichaElemento fs = fichaElemento[groupPosition];

            if (fs.Subelementos != null)
            {
                size = fs.Subelementos.Count;
            }

            return size;
        }

        /// <summary>
        /// Every child row uses the same layout, so convertView is reused.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.ListViewSeccionGrupoSeccion, null);
            }

            view.SetBackgroundColor(Clases.Diseño.Tema.Fichas.Grupos.BorderColor());
            
            imgSubelemento = view.FindViewById<ImageView>(Resource.Id.grupoSeccionIconoSeccion);

            FichaElemento fs = fichaElemento[groupPosition];

            if (fs != null)
            {
                // childPosition is below GetChildrenCount, so ElementAt finds an item when
                // Subelementos is not null.
                FichaSubelemento fse = fs.Subelementos.ElementAt(childPosition);
                if (fse != null)
                {
                    if (fs.Subelementos.Count > 0)
                    {
                        // Only the last child gets a bottom padding of 1. With 3 subelements,
                        // childPosition 2 gives 2 + 1 == 3, so the bottom padding is 1; positions
                        // 0 and 1 get 0. Both sides always get 1.
                        if (fs.Subelementos.Count == (childPosition+1)){
                            view.SetPadding(1,0,1,1);
                        } else {
                            view.SetPadding(1,0,1,0);
                        }

                        // A positive id is a drawable to show. Otherwise the icon is set to Gone,
                        // so it takes no space in the row.
                        int iconSubitem = Clases.Diseño.FichaSubelemento.GetIconoId(fse);
                        if (iconSubitem > 0)
                        {
                            imgSubelemento.SetImageResource(iconSubitem);
                            imgSubelemento.Visibility = ViewStates.Visible;
                        } else {
                            imgSubelemento.Visibility = ViewStates.Gone;
                        }

                        if (fs.Subelementos.Count >0)
                        {

                            txtSubelemento = view.FindViewById<TextView>(Resource.Id.grupoSeccionTitulo);
                            // Html.FromHtml renders any markup in the name as styled text.
                            txtSubelemento.TextFormatted = Html.FromHtml(fse.Nombre);
                        }

                    }
                }
            }
            return view;
        }


        /// <summary>
        /// Returns no data object; child data is read from
        /// fichaElemento[groupPosition].Subelementos.
        /// </summary>
        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

    }
}
