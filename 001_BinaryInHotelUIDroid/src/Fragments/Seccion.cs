/*
 * Three retained fragments that show hotel content. Seccion shows a ficha, or the hotel's general
 * information, as an HTML title and description, an image gallery and an expandable list of
 * elements; SeccionMapa does the same for a ficha looked up by subsection id, with its map
 * WebView, progress bar and error text hidden; Social loads a social network URL into a WebView or
 * shows an error text. OnCreateView inflates the layout, stores the controls and fills the texts
 * and list, and OnStart then builds the gallery, so the fields set in OnCreateView must exist
 * before OnStart runs.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Webkit;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Clases.Datos;
using Binary.InHotel.UI.Droid.Adapters;
using Binary.InHotel.UI.Droid.Clases.Controles;
using Binary.InHotel.UI.Droid.Clases.Diseño;
using Binary.InHotel.UI.Droid.Clases.Sistema;
using Android.Support.V4.App;
using Binary.InHotel.UI.Droid.Clases.Tipos;
using Binary.InHotel.Core.Entidades.Localized;
using System.Linq;
using System.Collections.Generic;
using Android.Views.Animations;
using Android.Graphics;
using FichaSubelemento = Binary.InHotel.Core.Entidades.Localized.FichaSubelemento;

namespace Binary.InHotel.UI.Droid.Fragments
{
    /// <summary>
    /// Shows one ficha of a menu section, or the hotel record when tipoSeccion is Informacion;
    /// tipoSeccion decides where both the texts and the list come from.
    /// </summary>
    public class Seccion : Android.Support.V4.App.Fragment
    {
        /*Constructores*/
        public Seccion(SeccionMenu secc, string idSubsec, int idFicha)
        {
            // RetainInstance keeps this object, with the constructor arguments and
            // imageGallerySel, when the host activity is recreated, so the gallery position
            // survives a rotation.
            RetainInstance = true;

            seccion = secc;
            tipoSeccion = secc.seccionTipo;
            
            idSubseccion = idSubsec;
            // idFicha is read with ElementAt as a zero-based position in seccion.Fichas; for
            // example, 2 means the third ficha.
            this.idFicha = idFicha;
        }

        /// <summary>
        /// Same as the other constructor, but idSubseccion keeps its empty default.
        /// </summary>
        public Seccion(SeccionMenu secc, int idFicha)
        {
            RetainInstance = true;

            seccion = secc;
            tipoSeccion = secc.seccionTipo;

            this.idFicha = idFicha;
        }

        /*Eventos*/
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // HasOptionsMenu makes the host call OnCreateOptionsMenu for this fragment.
            HasOptionsMenu = true;
            base.OnCreateView(inflater, container, savedInstanceState);

            // The layout is inflated with a null parent, so the layout_* attributes of its root
            // are not applied.
            view = inflater.Inflate(Resource.Layout.Seccion, null);

            // The hosting activity, taken from the view, is used for resource strings, adapters
            // and toasts; the cast throws if the context is not an Activity.
            context = (Activity)view.Context;

            txtSeccionTitulo = view.FindViewById<TextView>(Resource.Id.txtSeccionTitulo);
            txtSeccionDescripcion = view.FindViewById<TextView>(Resource.Id.txtFichaDescripcion);

            elstView = view.FindViewById<ExpandableListView>(Resource.Id.elstFichaElementos);
            elstView.Focusable = false;
            // The handler is added each time OnCreateView runs, to the list inflated in that call.
            elstView.GroupClick += new EventHandler<ExpandableListView.GroupClickEventArgs>(elstView_GroupClick);

            // CargarFicha must run first, because it sets ficha, which CargarFichaElementos reads
            // for sections other than Informacion.
            CargarFicha();
            CargarFichaElementos();

            return view;
        }

        public override void OnStart()
        {
            // The gallery is looked up and wired in OnStart, using the view kept from
            // OnCreateView.
            imgGallery = view.FindViewById<Gallery>(Resource.Id.imgGallery);
            imgGallery.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(imgGallery_ItemSelected);

            /*Cargar Gallery*/
            ImageGalleryAdapter mGalleryAdapter = new ImageGalleryAdapter(context, seccion, tipoSeccion, idFicha);

            // Gallery setup: unselected items stay fully opaque, changes animate over 500 ms, the
            // adapter is attached, the stored imageGallerySel is selected again (0 on the first
            // start), and the position marker is drawn at position 0 of Count items.
            if (mGalleryAdapter != null)
            {
                /*Diseño*/
                imgGallery.SetUnselectedAlpha(1);
                imgGallery.SetAnimationDuration(500);
                imgGallery.SetClipToPadding(true);
                imgGallery.SetClipChildren(true);

                /*Adaptador*/
                imgGallery.Adapter = mGalleryAdapter;

                /*Imagen seleccionada*/
                imgGallery.SetSelection(imageGallerySel, true);

                /*Marca la posicion de la galeria*/
                GalleryConfig.MarcarPosicion(view, imgGallery.Adapter.Count, 0);
            }
            else
            {
                Toast.MakeText(context, Idioma.GetResourceString(context, Resource.String.txt_ErrorProducido), ToastLength.Short).Show();
            }

            /*Expandible*/
            MyExpandableListView.CerrarGrupos(elstView);
            // These run on every start, after the adapter was set in OnCreateView.
            MyExpandableListView.SetExpandableListViewSize(elstView);

            base.OnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnStop()
        {
            // With the reference cleared, imgGallery_ItemSelected returns early for selection
            // events that arrive after the fragment stops.
            if (imgGallery != null)
            {
                imgGallery = null;
            }

            base.OnStop();
        }

        private void imgGallery_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (imgGallery == null)
            {
                return;
            }

            if (imgGallery.Adapter == null)
            {
                return;
            }

            // The marker is drawn again for the new position among Count items, and the position
            // is saved so OnStart can restore it.
            GalleryConfig.MarcarPosicion(view, imgGallery.Adapter.Count, e.Position);

            imageGallerySel = e.Position;
        }

        private void elstView_GroupClick(object sender, ExpandableListView.GroupClickEventArgs e)
        {
            // fichaElementos is indexed by group position, so it must be the same list given to
            // SeccionesAdapter; a group without subelementos is neither expanded nor collapsed
            // here.
            if (fichaElementos[e.GroupPosition].Subelementos.Count > 0)
            {
                ExpandableListView elst = (ExpandableListView)sender;

                MyExpandableListView.CerrarGrupos(elst, e.GroupPosition);

                // To expand, the list size is set for the clicked group before ExpandGroup; to
                // collapse, CollapseGroup runs first and the size is then set for the closed
                // state.
                if (!elst.IsGroupExpanded(e.GroupPosition))
                {
                    /*Abre e hijos al elemento*/
                    MyExpandableListView.SetExpandableListViewSize(elstView, e.GroupPosition, tipoSeccion);
                    elst.ExpandGroup(e.GroupPosition);
                }
                else
                {
                    /*Cierra e hijos del elemento*/
                    elst.CollapseGroup(e.GroupPosition);
                    MyExpandableListView.SetExpandableListViewSize(elstView);
                }
            }
        }

        /*Carga de contenido*/
        public void CargarFicha()
        {
            // With empty defaults, Html.FromHtml gets an empty string when the hotel or ficha is
            // null.
            string titulo = "";
            string descr = "";

            if (tipoSeccion == Secciones.Informacion)
            {
                Hotel hotel = DataBase.Hotel.InformacionHotel();

                if (hotel != null)
                {
                    titulo = hotel.Nombre ?? string.Empty;
                    descr = hotel.InformacionDescripcion ?? string.Empty;
                }
            }
            else
            {
                // ElementAt throws ArgumentOutOfRangeException when idFicha is negative or not
                // below the number of Fichas, so the null check below covers only a null entry.
                ficha = seccion.Fichas.ElementAt(idFicha);

                if (ficha != null)
                {
                    titulo = ficha.Nombre ?? string.Empty;
                    descr = ficha.Descripcion ?? string.Empty;
                }
            }

            txtSeccionTitulo.TextFormatted = Html.FromHtml(titulo);
            txtSeccionDescripcion.TextFormatted = Html.FromHtml(descr);
            // The trim removes surrounding whitespace and line breaks; the formatted HTML text is
            // cut to the trimmed part, so markup spans in the description are kept.
            string texto = txtSeccionDescripcion.Text;
            // inicio counts the leading whitespace. For the text "\n  Hola \n", TrimStart leaves 6
            // of 9 characters, so inicio is 3; Trim leaves length 4, so the cut keeps positions 3
            // to 7.
            int inicio = texto.Length - texto.TrimStart().Length;
            txtSeccionDescripcion.TextFormatted = txtSeccionDescripcion.TextFormatted.SubSequenceFormatted(inicio, inicio + texto.Trim().Length);
        }

        public void CargarFichaElementos()
        {
            // For Informacion the list is built from two elements, schedule and contact. Their
            // labels come from resource strings and their contents from the hotel record.
            if (tipoSeccion == Secciones.Informacion)
            {
                Hotel hotel = DataBase.Hotel.InformacionHotel();

                FichaElemento horarios = new FichaElemento();
                horarios.Nombre = Idioma.GetResourceString(context, Resource.String.lbl_InformacionHorarios);

                // An element gets a subelement only when both its label and the hotel text are
                // non-blank; otherwise it stays empty and a click on its group does nothing.
                if (horarios.Nombre.Trim().Length > 0)
                {
                    FichaSubelemento subelementoH = new FichaSubelemento();
                    // A null hotel or a null field becomes an empty string, so the Trim below
                    // never sees null.
                    subelementoH.Nombre = (hotel != null ? hotel.InformacionHorarios : null) ?? string.Empty;

                    if (subelementoH.Nombre.Trim().Length > 0)
                    {
                        horarios.Subelementos.Add(subelementoH);
                    }
                }

                FichaElemento contacto = new FichaElemento();
                contacto.Nombre = Idioma.GetResourceString(context, Resource.String.lbl_InformacionContacto);

                if (contacto.Nombre.Trim().Length > 0)
                {
                    FichaSubelemento subelementoC = new FichaSubelemento();
                    subelementoC.Nombre = (hotel != null ? hotel.InformacionContacto : null) ?? string.Empty;

                    if (subelementoC.Nombre.Trim().Length > 0)
                    {
                        contacto.Subelementos.Add(subelementoC);
                    }
                }

                // Both elements are always added, horarios as group 0 and contacto as group 1,
                // even when they have no subelemento.
                fichaElementos = new List<FichaElemento>();
                fichaElementos.Add(horarios);
                fichaElementos.Add(contacto);
            }
            else
            {
                if (ficha != null)
                {
                    // ToList returns a new list, so later changes to the list do not affect
                    // ficha.Elementos. With a null ficha, fichaElementos keeps its previous value,
                    // which may be null, and no adapter is set.
                    fichaElementos = ficha.Elementos.ToList();
                }
            }

            if (fichaElementos != null)
            {
                // Each element with non-blank Contenido and no subelementos gets one subelement
                // holding that Contenido, which gives its group a child to expand; the Count check
                // stops a second call from adding it twice.
                foreach (var FE in fichaElementos)
                {
                    if(FE.Contenido != null)
                    {
                        if (FE.Contenido.Trim().Length > 0)
                        {
                            if (FE.Subelementos.Count == 0)
                            {
                                FichaSubelemento FS = new FichaSubelemento();
                                FS.Nombre = FE.Contenido;

                                FE.Subelementos.Add(FS);
                            }
                        }
                    }
                }

                // The adapter gets the same list that elstView_GroupClick indexes.
                SeccionesAdapter seccionesAdapter = new SeccionesAdapter(context, fichaElementos, SeccionesDiseño.Secciones);

                elstView.SetAdapter(seccionesAdapter);
            }
        }

        /*Control Barra superior*/
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // The top menu is built with Secciones.Informacion, whatever tipoSeccion is.
            MenuSuperior.Crear(menu, inflater, Secciones.Informacion);
        }

        /*Variables y constantes*/
        private Activity context;
        private TextView txtSeccionTitulo;
        private TextView txtSeccionDescripcion;
        private ExpandableListView elstView;
        private Gallery imgGallery;

        /// <summary>
        /// Kept from OnCreateView, because OnStart and the gallery handler look up controls and
        /// mark positions in it.
        /// </summary>
        private Android.Views.View view;

        private Secciones tipoSeccion;
        private SeccionMenu seccion;

        private int idFicha;
        /// <summary>
        /// Last position reported by the gallery's ItemSelected event, restored in OnStart; starts
        /// at 0.
        /// </summary>
        private int imageGallerySel = 0;

        private Ficha ficha;
        /// <summary>
        /// Null until CargarFichaElementos sets it; elstView_GroupClick indexes it by group
        /// position.
        /// </summary>
        private List<FichaElemento> fichaElementos;
        private string idSubseccion = "";
    }

    /// <summary>
    /// Shows the ficha found by subsection id, with a gallery built from idSubseccionImage and no
    /// section.
    /// </summary>
    public class SeccionMapa : Android.Support.V4.App.Fragment
    {
        /*Constructores*/
        public SeccionMapa(SeccionMenu secc, string idSubSec, int idImagen)
        {
            RetainInstance = true;

            seccion = secc;
            tipoSeccion = secc.seccionTipo;

            idSubseccion = idSubSec;
            // idImagen goes to the gallery adapter in place of a ficha position.
            idSubseccionImage = idImagen;
        }

        /*Eventos*/
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
            base.OnCreateView(inflater, container, savedInstanceState);

            view = inflater.Inflate(Resource.Layout.SeccionMapa, null);

            context = (Activity)view.Context;

            scrollView = view.FindViewById<ScrollView>(Resource.Id.scrollView1);
            txtSeccionTitulo = view.FindViewById<TextView>(Resource.Id.txtSeccionTitulo);
            txtSeccionDescripcion = view.FindViewById<TextView>(Resource.Id.txtFichaDescripcion);
            prgBar = view.FindViewById<ProgressBar>(Resource.Id.prgBarConectar);
            txtErrorMapaCarga = view.FindViewById<TextView>(Resource.Id.txtErrorMapaCarga);

            webMapa = view.FindViewById<WebView>(Resource.Id.webMapa);

            elstView = view.FindViewById<ExpandableListView>(Resource.Id.elstFichaElementos);
            elstView.GroupClick += new EventHandler<ExpandableListView.GroupClickEventArgs>(elstView_GroupClick);

            CargarFicha();
            CargarFichaElementos();

            // The map WebView, progress bar and error text are hidden after the texts and list are
            // filled.
            prgBar.Visibility = ViewStates.Gone;
            webMapa.Visibility = ViewStates.Gone;
            txtErrorMapaCarga.Visibility = ViewStates.Gone;

            // The list size is set once here, not on every start as in Seccion.
            MyExpandableListView.SetExpandableListViewSize(elstView);

            return view;
        }

        public override void OnStart()
        {
            imgGallery = view.FindViewById<Gallery>(Resource.Id.imgGallery);
            imgGallery.ItemSelected += new EventHandler<AdapterView.ItemSelectedEventArgs>(imgGallery_ItemSelected);

            /*Cargar Gallery*/
            ImageGalleryAdapter mGalleryAdapter = new ImageGalleryAdapter(context, null, tipoSeccion, idSubseccionImage);

            // Same gallery setup as in Seccion, but no list groups are reset on start.
            if (mGalleryAdapter != null)
            {
                /*Diseño*/
                imgGallery.SetUnselectedAlpha(1);
                imgGallery.SetAnimationDuration(500);
                imgGallery.SetClipToPadding(true);
                imgGallery.SetClipChildren(true);

                /*Adaptador*/
                imgGallery.Adapter = mGalleryAdapter;

                /*Imagen seleccionada*/
                imgGallery.SetSelection(imageGallerySel, true);

                /*Marca la posicion de la galeria*/
                GalleryConfig.MarcarPosicion(view, imgGallery.Adapter.Count, 0);
            }
            else
            {
                Toast.MakeText(context, Idioma.GetResourceString(context, Resource.String.txt_ErrorProducido), ToastLength.Short).Show();
            }

            base.OnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnStop()
        {
            if (imgGallery != null)
            {
                imgGallery = null;
            }

            base.OnStop();
        }

        private void imgGallery_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (imgGallery == null)
            {
                return;
            }

            if (imgGallery.Adapter == null)
            {
                return;
            }

            GalleryConfig.MarcarPosicion(view, imgGallery.Adapter.Count, e.Position);

            imageGallerySel = e.Position;
        }

        private void elstView_GroupClick(object sender, ExpandableListView.GroupClickEventArgs e)
        {
            if (fichaElementos[e.GroupPosition].Subelementos.Count > 0)
            {
                ExpandableListView elst = (ExpandableListView)sender;

                MyExpandableListView.CerrarGrupos(elst, e.GroupPosition);

                if (!elst.IsGroupExpanded(e.GroupPosition))
                {
                    /*Abre e hijos al elemento*/
                    MyExpandableListView.SetExpandableListViewSize(elstView, e.GroupPosition, tipoSeccion);
                    elst.ExpandGroup(e.GroupPosition);
                }
                else
                {
                    /*Cierra e hijos del elemento*/
                    elst.CollapseGroup(e.GroupPosition);
                    MyExpandableListView.SetExpandableListViewSize(elstView);
                }
            }
        }

        /*Carga de contenido*/
        public void CargarFicha()
        {
            // ficha is kept for CargarFichaElementos, which must run after this call. Nombre goes
            // to Html.FromHtml as it is, while a null Descripcion becomes an empty string.
            ficha = DataBase.ObtenerFicha(idSubseccion);

            txtSeccionTitulo.TextFormatted = Html.FromHtml(ficha.Nombre);
            txtSeccionDescripcion.TextFormatted = Html.FromHtml(ficha.Descripcion ?? string.Empty);
        }

        public void CargarFichaElementos()
        {
            fichaElementos = ficha.Elementos.ToList();

            // Es una sola ficha y no tiene una descripcion
            if (fichaElementos.Count == 0)
            {
                // An empty FichaElemento gives the list one group, so the adapter never receives
                // an empty list and the Count check below always passes.
                FichaElemento FE = new FichaElemento();
                fichaElementos.Add(FE);
            }

            // Cargo la lista de elementos
            if (fichaElementos.Count > 0)
            {
                SeccionesAdapter seccionesAdapter = new SeccionesAdapter(context, fichaElementos, SeccionesDiseño.Secciones);

                elstView.SetAdapter(seccionesAdapter);
            }
        }

        private void ConfigurarWebView()
        {
        }

        /*Control Barra superior*/
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // Built with Secciones.Informacion, as in Seccion.
            MenuSuperior.Crear(menu, inflater, Secciones.Informacion);
        }

        /*Control de alertDialog*/
        private void MostrarAlertDialog(string mensaje)
        {
            if (mensaje.Trim().Length == 0)
            {
                mensaje = "Se ha producido un error al cargar el mapa.";
            }

            AlertDialog.Builder alerta = new AlertDialog.Builder(context);
            alerta.SetIconAttribute(global::Android.Resource.Attribute.AlertDialogIcon);
            alerta.SetTitle("Atención");
            alerta.SetMessage(mensaje);
            alerta.SetPositiveButton("Aceptar", (s, e) => { return; });
            alerta.Show();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        /*Variables y constantes*/
        private Activity context;
        private TextView txtSeccionTitulo;
        private TextView txtSeccionDescripcion;
        private ExpandableListView elstView;
        private Gallery imgGallery;
        private Android.Views.View view;
        private WebView webMapa;
        private ProgressBar prgBar;
        private ScrollView scrollView;
        private TextView txtErrorMapaCarga;

        private Secciones tipoSeccion;
        private SeccionMenu seccion;

        private int idSubseccionImage;

        private int imageGallerySel = 0;

        private Ficha ficha;
        private List<FichaElemento> fichaElementos;
        private string idSubseccion = "";
    }

    /// <summary>
    /// Shows a social network page in a WebView, or an error text when the URL is blank or no
    /// connection is available.
    /// </summary>
    public class Social : Android.Support.V4.App.Fragment
    {
        /*Constructores*/
        public Social(RedesSociales redSocial, string url)
        {
            this.redSocial = redSocial;
            RetainInstance = true;
            // url must not be null, since CargarContenido calls Trim on it.
            this.url = url;
        }

        /*Eventos*/
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            HasOptionsMenu = true;

            base.OnCreateView(inflater, container, savedInstanceState);

            // Only the controls are stored here; the page itself is loaded in OnStart.
            View view = inflater.Inflate(Resource.Layout.Social, null);
            context = (Activity)view.Context;

            webViewControl = view.FindViewById<WebView>(Resource.Id.webViewSocial);
            prgBar = view.FindViewById<ProgressBar>(Resource.Id.prgBarConectar);
            txtErrorCarga = view.FindViewById<TextView>(Resource.Id.txtErrorCargaSocial);

            return view;
        }

        public override void OnStart()
        {
            // Runs on every start, so coming back to the fragment loads the URL again.
            CargarContenido();
            base.OnStart();
        }

        /*Control Barra superior*/
        public override void OnCreateOptionsMenu(Android.Views.IMenu menu, MenuInflater inflater)
        {
            MenuSuperior.Crear(menu, inflater, Secciones.Localizacion);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        /*Control Navegador*/
        private void CargarContenido()
        {
            // There are three outcomes. A non-blank URL with a connection is loaded. A blank URL
            // shows the empty-list message even when offline, because the second operand makes the
            // condition true. A non-blank URL with no connection shows the ping message.
            if (Conexion.Disponible(context) || url.Trim().Length == 0)
            {
                if (url.Trim().Length > 0)
                {
                    /*Permite la carga de datos*/
                    txtErrorCarga.Visibility = ViewStates.Gone;
                    webViewControl.Visibility = ViewStates.Visible;

                    // JavaScript and zoom with the built-in controls are turned on before loading.
                    webViewControl.Settings.JavaScriptEnabled = true;
                    webViewControl.Settings.SetSupportZoom(true);
                    webViewControl.Settings.BuiltInZoomControls = true;

                    /*Lo configura como cliente y le pasa lo que debe realizar cuando comienza y termina de cargar*/
                    webViewControl.SetWebViewClient(new MyWebViewClient(prgBar));

                    try
                    {
                        // LoadUrl starts the load asynchronously, so only exceptions thrown by the
                        // call itself reach this catch and are shown as a toast.
                        webViewControl.LoadUrl(url);
                    }
                    catch (Exception e)
                    {
                        Toast.MakeText(context, e.Message, ToastLength.Short).Show();
                    }
                }
                else
                {
                    ErrorUrl(Idioma.GetResourceString(context, Resource.String.txt_ListaSocialVacia));
                    return;
                }
            }
            else
            {
                ErrorUrl(Idioma.GetResourceString(context, Resource.String.txt_Ping));
            }
        }

        /// <summary>
        /// Shows the message and hides the WebView; Invisible keeps the progress bar's space in the
        /// layout, while Gone removes the WebView from it.
        /// </summary>
        private void ErrorUrl(string msg)
        {
            txtErrorCarga.Visibility = ViewStates.Visible;
            txtErrorCarga.Text = msg;
            prgBar.Visibility = ViewStates.Invisible;
            webViewControl.Visibility = ViewStates.Gone;
        }

        /*Variables y constantes*/
        private Activity context;
        private WebView webViewControl;
        private ProgressBar prgBar;
        private TextView txtErrorCarga;
        /// <summary>
        /// The constructor replaces this default.
        /// </summary>
        private RedesSociales redSocial = Binary.InHotel.UI.Droid.Clases.Tipos.RedesSociales.SinDeterminar;
        /// <summary>
        /// The constructor's argument replaces this default, even when the argument is null.
        /// </summary>
        private string url = "";
    }
}
