/*
 * Adapter for the side drawer's expandable menu, where each SeccionMenu is a group and its Fichas
 * are the children. The constructor calls EstablecerDiseño to fix the group and child layout ids
 * before any row is built. A Social section gets a row of network buttons, each shown only when
 * DataBase.Hotel reports that network as available. A click goes through an Abrir method to
 * IniciarFragment, which looks up the URL, shows a Social fragment in content_frame and closes the
 * drawer. Other groups show a title, an expand indicator and an icon, and in the MenuLateral
 * design the colours follow the expanded state.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Widget;
using Android.Views;
using Binary.InHotel.UI.Droid.Clases.Datos;
using Binary.InHotel.UI.Droid.Fragments;
using Binary.InHotel.UI.Droid.Clases.Tipos;
using System;
using Android.Support.V4.Widget;
using Android.Support.V4.App;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Clases.Sistema;

namespace Binary.InHotel.UI.Droid.Adapters
{
    public class MenuLateralAdapter : BaseExpandableListAdapter
    {
        /// <summary>
        /// Groups in display order; a group's index here is also its id and the groupPosition the
        /// list passes back.
        /// </summary>
        private List<SeccionMenu> secciones;
        /// <summary>
        /// Chooses the icon set passed to Iconos.GetIconoSeccion, and whether group colours follow
        /// the expanded state.
        /// </summary>
        private SeccionesDiseño diseño;
        /// <summary>
        /// Layout ids used for inflating; both stay 0 until EstablecerDiseño runs.
        /// </summary>
        private int idSeccionDiseño;
        private int idSeccionItemDiseño;

        /// <summary>
        /// The widget fields are overwritten each time a row is built, so they hold the controls of
        /// the most recently built view, not state for any one row.
        /// </summary>
        private ImageView imgGrupoIndicador;
        private RelativeLayout relLayoutGrupo;
        private FragmentActivity context;
        private TextView txtSeccionTitulo;
        private TextView txtSubseccionTitulo;

        //Redes Sociales
        private ImageButton ibtnTwitter;
        private ImageButton ibtnFacebook;
        private ImageButton ibtnWebLink;
        private ImageButton ibtnTripAdivsor;

        /// <summary>
        /// Closed after a social page is opened; m_DrawerList is the view passed to CloseDrawer.
        /// </summary>
        private DrawerLayout m_Drawer;
        private ExpandableListView m_DrawerList;

        /// <summary>
        /// EstablecerDiseño must run here, because GetGroupView and GetChildView inflate from the
        /// layout ids it sets.
        /// </summary>
        public MenuLateralAdapter(FragmentActivity ctext, List<SeccionMenu> grp, SeccionesDiseño dis, DrawerLayout drawer, ExpandableListView eList)
        {
            this.context = ctext;
            secciones = grp;
            diseño = dis;
            this.m_Drawer = drawer;
            this.m_DrawerList = eList;
            EstablecerDiseño();
        }

        /// <summary>
        /// Ids are positions, so they stay stable only while secciones is not reordered.
        /// </summary>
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
                return secciones.Count();
            }
        }

        /// <summary>
        /// Inflates a new view on every call and ignores convertView, so a Social row and a normal
        /// row never share a recycled layout. It also means the Click handlers below attach to new
        /// buttons each time.
        /// </summary>
        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            SeccionMenu sec = secciones[groupPosition];

            View view = convertView;

            if (sec.seccionTipo == Clases.Tipos.Secciones.Social)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.ListViewMenuLateralSociales, null);
            }
            else
            {
                view = context.LayoutInflater.Inflate(idSeccionDiseño, null);
            }


            if (sec.seccionTipo == Clases.Tipos.Secciones.Social)
            {
                // Indexed by the RedesSociales value cast to int, so the array needs an entry for
                // the Web, Facebook, Twitter and TripAdvisor values.
                bool[] dispRedesSociales = DataBase.Hotel.RedesSocialesDisponibles();

                // Each button is hidden first and shown only when its network is available.
                // Focusable is cleared on the shown buttons so that a focusable child does not
                // keep the list row from handling its own clicks.
                ibtnWebLink = view.FindViewById<ImageButton>(Resource.Id.ibtnWebLink);
                ibtnWebLink.Visibility = ViewStates.Gone;

                if (dispRedesSociales[(int)RedesSociales.Web] == true)
                {
                    ibtnWebLink.Visibility = ViewStates.Visible;
                    ibtnWebLink.Focusable = false;
                    ibtnWebLink.Click += new EventHandler(ibtnWebLink_Click);
                }
                else
                {
                    ibtnWebLink.Visibility = ViewStates.Gone;
                }

                ibtnFacebook = view.FindViewById<ImageButton>(Resource.Id.ibtnFacebook);
                ibtnFacebook.Visibility = ViewStates.Gone;

                if (dispRedesSociales[(int)RedesSociales.Facebook] == true)
                {
                    ibtnFacebook.Visibility = ViewStates.Visible;
                    ibtnFacebook.Focusable = false;
                    ibtnFacebook.Click += new EventHandler(ibtnFacebook_Click);
                }
                else
                {
                    ibtnFacebook.Visibility = ViewStates.Gone;
                }

                ibtnTwitter = view.FindViewById<ImageButton>(Resource.Id.ibtnTwitter);
                ibtnTwitter.Visibility = ViewStates.Gone;
                if (dispRedesSociales[(int)RedesSociales.Twitter] == true)
                {
                    ibtnTwitter.Visibility = ViewStates.Visible;
                    ibtnTwitter.Focusable = false;
                    ibtnTwitter.Click += new EventHandler(ibtnTwitter_Click);
                }
                else
                {
                    ibtnTwitter.Visibility = ViewStates.Gone;
                }

                ibtnTripAdivsor = view.FindViewById<ImageButton>(Resource.Id.ibtnTripAdvisor);
                ibtnTripAdivsor.Visibility = ViewStates.Gone;
                if (dispRedesSociales[(int)RedesSociales.TripAdvisor] == true)
                {
                    ibtnTripAdivsor.Visibility = ViewStates.Visible;
                    ibtnTripAdivsor.Focusable = false;
                    ibtnTripAdivsor.Click += new EventHandler(ibtnTripAdivsor_Click);
                }else
                {
                    ibtnTripAdivsor.Visibility = ViewStates.Gone;
                }

            }
            else
            {
                // Normal section row: a null name shows as an empty title.
                this.relLayoutGrupo = view.FindViewById<RelativeLayout>(Resource.Id.relLayoutGrupo);
                txtSeccionTitulo = view.FindViewById<TextView>(Resource.Id.elementoTitulo);
                txtSeccionTitulo.Text = sec.Nombre ?? string.Empty;

                // The indicator starts invisible with the default image, and becomes visible only
                // when the group has at least one Ficha.
                this.imgGrupoIndicador = view.FindViewById<ImageView>(Resource.Id.grupoIndicador);
                this.imgGrupoIndicador.SetImageResource(Resource.Drawable.p_menu_relativolayout_grupo_indicador);
                this.imgGrupoIndicador.Visibility = ViewStates.Invisible;

                // Background and text style change with the expanded state only in the side menu's
                // light design.
                if (diseño == SeccionesDiseño.MenuLateral)
                {
                    Android.Graphics.Color colorElementoGrupo;
                    if (isExpanded)
                    {
                        colorElementoGrupo = Clases.Diseño.Tema.MenuLateral.Grupos.SelectedBackColor();
                        txtSeccionTitulo.SetTextAppearance(context, Resource.Style.MenuLateralGrupoSeleccionado);
                    }
                    else
                    {
                        colorElementoGrupo = Clases.Diseño.Tema.MenuLateral.Grupos.BackColor();
                        txtSeccionTitulo.SetTextAppearance(context, Resource.Style.MenuLateralGrupoNormal);
                    }

                    relLayoutGrupo.SetBackgroundColor(colorElementoGrupo);
                }

                // For example, 3 Fichas and collapsed gives the forward arrow, and expanded gives
                // the up arrow; null or 0 Fichas leaves the indicator invisible.
                if (sec.Fichas != null)
                {
                    if (sec.Fichas.Count > 0)
                    {
                        this.imgGrupoIndicador.Visibility = ViewStates.Visible;
                        if (!isExpanded)
                        {
                            this.imgGrupoIndicador.SetImageResource(Resource.Drawable.p_menu_relativolayout_grupo_indicador_delante);
                        }
                        else
                        {
                            this.imgGrupoIndicador.SetImageResource(Resource.Drawable.p_menu_relativolayout_grupo_indicador_arriba);
                        }
                    }
                }

                // Localizacion, Ajustes and AcercaDe pick their icon by section type alone; every
                // other section passes the whole SeccionMenu to GetIconoSeccion.
                switch (sec.seccionTipo)
                {
                    case Clases.Tipos.Secciones.Localizacion:
                        ImageView iconoSeccionLocalizacion = view.FindViewById<ImageView>(Resource.Id.elementoIcono);
                        iconoSeccionLocalizacion.SetImageResource(Clases.Diseño.Iconos.GetIconoSeccion(Secciones.Localizacion, diseño));
                        break;

                    case Secciones.Ajustes:
                        ImageView iconoSeccionAjustes = view.FindViewById<ImageView>(Resource.Id.elementoIcono);
                        iconoSeccionAjustes.SetImageResource(Clases.Diseño.Iconos.GetIconoSeccion(Secciones.Ajustes, diseño));
                        break;

                    case Secciones.AcercaDe:
                        ImageView iconoSeccionAcercaDe = view.FindViewById<ImageView>(Resource.Id.elementoIcono);
                        iconoSeccionAcercaDe.SetImageResource(Clases.Diseño.Iconos.GetIconoSeccion(Secciones.AcercaDe, diseño));
                        break;

                    default:
                        ImageView iconoSeccion = view.FindViewById<ImageView>(Resource.Id.elementoIcono);
                        iconoSeccion.SetImageResource(Clases.Diseño.Iconos.GetIconoSeccion(sec, diseño));
                        break;
                }
            }
            return view;
        }


        /// <summary>
        /// Returns no data object; callers read secciones directly.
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
        /// A group with null Fichas reports 0 children, so the list never asks GetChildView for it.
        /// </summary>
        public override int GetChildrenCount(int groupPosition)
        {
            int size = 0;
            SeccionMenu sec = secciones[groupPosition];

            if (sec.Fichas != null)
            {
                size = sec.Fichas.Count;
            }

            return size;
        }

        /// <summary>
        /// Unlike groups, child rows recycle convertView, since every child uses the same layout.
        /// childPosition is always below GetChildrenCount, so ElementAt finds an item.
        /// </summary>
        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            View view = convertView;
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(idSeccionItemDiseño, null);
            }

            SeccionMenu sec = secciones[groupPosition];
            Binary.InHotel.Core.Entidades.Localized.Ficha ficha = sec.Fichas.ElementAt(childPosition);

            if ((sec.Fichas.Count) > 0)
            {
                txtSubseccionTitulo = view.FindViewById<TextView>(Resource.Id.menuLateralSubseccionTitulo);
                txtSubseccionTitulo.Text = ficha.Nombre ?? string.Empty;

                // The group's indicator is set by its own group view, from its expanded state.
            }

            return view;
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return null;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        /// <summary>
        /// Both ids are fixed layouts and do not depend on diseño.
        /// </summary>
        public void EstablecerDiseño()
        {
            idSeccionDiseño = Resource.Layout.ListViewMenuLateralGrupoNuevo;
            idSeccionItemDiseño = Resource.Layout.ListViewMenuLateralSubseccionNuevo;
        }

        /// <summary>
        /// Each button handler calls its Abrir method, which calls IniciarFragment with the
        /// matching RedesSociales value.
        /// </summary>
        private void ibtnWebLink_Click(object sender, EventArgs e)
        {
            AbrirWebLink();
        }

        private void ibtnTwitter_Click(object sender, EventArgs e)
        {
            AbrirTwitter();
        }

        private void ibtnFacebook_Click(object sender, EventArgs e)
        {
            AbrirFacebook();
        }

        private void ibtnTripAdivsor_Click(object sender, EventArgs e)
        {
            AbrirTripAdvisor();
        }

        private void AbrirWebLink()
        {
            IniciarFragment(RedesSociales.Web);
        }

        private void AbrirFacebook()
        {
            IniciarFragment(RedesSociales.Facebook);
        }
        private void AbrirTwitter()
        {
            IniciarFragment(RedesSociales.Twitter);
        }

        private void AbrirTripAdvisor()
        {
            IniciarFragment(RedesSociales.TripAdvisor);
        }

        /// <summary>
        /// Opens the page of one network. DataBase.Hotel.InformacionHotel is called before the URL
        /// getters, and its return value is not kept.
        /// </summary>
        private void IniciarFragment(RedesSociales iniciarRed)
        {
            DataBase.Hotel.InformacionHotel();
            // Starts empty, so a network with no case below ends in the toast branch.
            string urlRed = "";

            switch (iniciarRed)
            {
                case RedesSociales.Facebook:
                    urlRed = DataBase.Hotel.FacebookUrl();
                    break;
                case RedesSociales.Twitter:
                    urlRed = DataBase.Hotel.TwitterUrl();
                    break;
                case RedesSociales.Web:
                    urlRed = DataBase.Hotel.WebUrl();
                    break;
                case RedesSociales.TripAdvisor:
                    urlRed = DataBase.Hotel.TripAdvisorUrl();
                    break;
            }

            // The URL is used only if something is left after trimming; "   " counts as empty.
            if (urlRed.Trim().Length > 0)
            {
                // BackStack.LimpiarTodo runs before the transaction, so the Social entry is added
                // to the back stack after whatever LimpiarTodo removes.
                BackStack.LimpiarTodo(context.SupportFragmentManager);

                Android.Support.V4.App.Fragment fragment = new Social(iniciarRed, urlRed);
                context.SupportFragmentManager.BeginTransaction()
                    .SetCustomAnimations(
                    Android.Resource.Animation.SlideInLeft,
                    Android.Resource.Animation.SlideOutRight)
                    .Replace(Resource.Id.content_frame, fragment).AddToBackStack(null).Commit();
                // The drawer closes only on this path; with an empty URL it stays open and only
                // the toast shows.
                m_Drawer.CloseDrawer(m_DrawerList);
            }
            else
            {
                // The message ends with the trimmed URL, which is always empty on this path.
                Android.Widget.Toast.MakeText(context, Idioma.GetResourceString(context, Resource.String.redesSocialesEmpty) + "\n" + urlRed.Trim(), ToastLength.Short).Show();
            }
        }


    }
}
