/*
 * Builds the home screen: the hotel name, an image gallery with a position marker, a weather tile,
 * a next-event tile (shown only when the agenda is available) and an expandable list of sections.
 * OnCreateView inflates the layout and wires the click handlers. OnStart then fills the section
 * list and the gallery. OnResume reloads the weather and the agenda, so both refresh each time the
 * screen comes back to the foreground. Weather values are cached as extras on the hosting
 * activity's Intent, so later loads can reuse them. Tapping a tile or a list entry replaces
 * content_frame with another fragment and adds it to the back stack, so Back returns here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

using Binary.InHotel.Core.Entidades.Localized;
using Binary.InHotel.UI.Droid.Adapters;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.UI.Droid.Clases.Controles;
using Binary.InHotel.UI.Droid.Clases.Datos;
using Binary.InHotel.UI.Droid.Clases.Diseño;
using Binary.InHotel.UI.Droid.Clases.OpenWeather;
using Binary.InHotel.UI.Droid.Clases.Sistema;
using Binary.InHotel.UI.Droid.Clases.Tipos;

using Fragment = Android.Support.V4.App.Fragment;
using INotificationsStoreService = Binary.InHotel.Core.Services.INotificationsStoreService;
using ServiceLocator = Binary.InHotel.Core.Services.ServiceLocator;
using Log = Xamarin.Insights;

namespace Binary.InHotel.UI.Droid.Fragments
{
    /// <summary> Pantalla Principal </summary>
    public class Home : Fragment
    {
        #region Propiedades

        /// <summary>
        /// Hosting activity, taken from the inflated view's context. It is used for resources,
        /// toasts, the Intent extras that cache the weather, and RunOnUiThread.
        /// </summary>
        private Activity context;

        private ExpandableListView elstView;

        private Gallery imgGallery;
        /// <summary>
        /// Last gallery position selected. Because the instance is retained, this value survives
        /// stop and start, and OnStart selects it again.
        /// </summary>
        private int imageGallerySel;
        private TextView txtNombreHotel;

        private ScrollView scroll;

        private View view;

        /// <summary>
        /// Weather fetcher created once per instance. Its FetchWeather hands the result to
        /// UpdateWeather as a callback.
        /// </summary>
        private readonly Controller weatherControler = new Controller();
        private RelativeLayout rLayoutElTiempo;
        /// <summary>
        /// Drawable resource id for the weather icon. UpdateWeather writes it, and the UI-thread
        /// callback reads it when it runs.
        /// </summary>
        private int imageWeatherSel = 1;
        private TextView txtElTiempoEstado;
        private TextView txtElTiempoTemperatura;
        private ImageView imgElTiempoEstado;
        private RelativeLayout rLayoutAgenda;
        /// <summary>
        /// UpdateWeather sets this to true, then to false when neither a fetched result nor cached
        /// Intent extras supply weather data.
        /// </summary>
        private bool accesoWeatherForecast;
        private TextView txtAgendaProxEventoFecha;
        private TextView txtAgendaProxEventoHora;
        private TextView txtAgendaProxEventoTitulo;
        private TextView txtAgendaProxEventoUbicacion;
        /// <summary>
        /// Full section list from the constructor. CargarSecciones filters it into seccionesHome.
        /// </summary>
        private List<SeccionMenu> secciones;
        /// <summary>
        /// Sections shown in the expandable list. The click handlers index it by group position, so
        /// it must match the adapter built from it.
        /// </summary>
        private List<SeccionMenu> seccionesHome;
        private Android.Support.V4.App.FragmentManager supportFragmentManager;
        /// <summary>
        /// Set in OnCreateView when the agenda is available. It decides whether AgendaCargar runs
        /// and is passed to the options menu.
        /// </summary>
        private bool agendaDisponible;
        /// <summary>
        /// Next event found by AgendaCargar on a worker task. rLayoutAgenda_Click reads it to open
        /// the agenda at that event.
        /// </summary>
        private Evento proximoEvento;

        /// <summary>
        /// There is no parameterless constructor, so the fragment manager and section list set here
        /// exist only when the fragment is built in code. RetainInstance keeps this same instance,
        /// with these fields, across activity configuration changes; OnCreateView takes the
        /// fragment manager again from the activity that shows it.
        /// </summary>
        public Home(Android.Support.V4.App.FragmentManager frg, List<SeccionMenu> secc)
        {
            RetainInstance = true;
            this.supportFragmentManager = frg;
            this.secciones = secc;
        }

        #endregion

        #region Eventos heredados

        /// <summary>
        /// A new view tree is inflated on every call, so each view field bound here points to the
        /// newest tree. HasOptionsMenu makes the fragment's OnCreateOptionsMenu take part in the
        /// menu.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            HasOptionsMenu = true;
            base.OnCreateView(inflater, container, savedInstanceState);
            view = inflater.Inflate(Resource.Layout.tab_Home, null);
            context = (Activity)view.Context;
            // Replaces the manager passed to the constructor with the one this fragment is
            // attached to now, so later transactions go to the current activity.
            supportFragmentManager = FragmentManager;
            scroll = view.FindViewById<ScrollView>(Resource.Id.Home_Scroll);

            txtNombreHotel = view.FindViewById<TextView>(Resource.Id.Home_txtNombreHotel);
            txtNombreHotel.Text = DataBase.Hotel.HotelNombre();

            rLayoutElTiempo = view.FindViewById<RelativeLayout>(Resource.Id.Home_rltHomeElTiempo);
            rLayoutElTiempo.Click += rLayoutElTiempo_Click;
            txtElTiempoEstado = view.FindViewById<TextView>(Resource.Id.Home_txtHomeEltiempoEstado);
            txtElTiempoTemperatura = view.FindViewById<TextView>(Resource.Id.Home_txtHomeEltiempoTemp);
            imgElTiempoEstado = view.FindViewById<ImageView>(Resource.Id.Home_imgHomeEltiempoIcono);

            rLayoutAgenda = view.FindViewById<RelativeLayout>(Resource.Id.Home_rltControlAgendaProxEvento);

            // The agenda text views are bound only in this branch. When the agenda is unavailable
            // they stay unset, the tile is hidden and agendaDisponible is not set here, so
            // OnResume skips AgendaCargar.
            if (DataBase.Agenda.Disponible())
            {
                agendaDisponible = true;
                txtAgendaProxEventoFecha = view.FindViewById<TextView>(Resource.Id.Home_txtControlAgendaProxEventoFecha);
                txtAgendaProxEventoHora = view.FindViewById<TextView>(Resource.Id.Home_txtControlAgendaProxEventoHora);
                txtAgendaProxEventoTitulo = view.FindViewById<TextView>(Resource.Id.Home_txtControlAgendaProxEventoTitulo);
                txtAgendaProxEventoUbicacion = view.FindViewById<TextView>(Resource.Id.Home_txtControlAgendaProxEventoUbicacion);
                rLayoutAgenda.Click += rLayoutAgenda_Click;
            }
            else
            {
                rLayoutAgenda.Visibility = ViewStates.Gone;
            }

            elstView = view.FindViewById<ExpandableListView>(Resource.Id.Home_elstViewHome);

            elstView.Focusable = false;
            // Group clicks and child clicks both end in IniciarFragment, which opens a section
            // screen.
            elstView.GroupClick += elstView_GroupClick;
            elstView.ChildClick += elstView_ChildClick;

            // ConfigurarActionBar uses Activity, so it runs here, while the fragment is attached
            // to an activity.
            ConfigurarActionBar();

            return view;
        }

        /// <summary>
        /// The sections and the gallery are rebuilt on each start. Both depend on the context and
        /// elstView that OnCreateView set.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            CargarSecciones();

            // The gallery is looked up again on each start because OnStop clears this field.
            imgGallery = view.FindViewById<Gallery>(Resource.Id.Home_galAdapter);

            // Removing before adding keeps one handler on the same gallery across starts.
            imgGallery.ItemSelected -= imgGallery_ItemSelected;
            imgGallery.ItemSelected += imgGallery_ItemSelected;
            // Adapter for the home images, starting at index 0.
            var imgGalleryAdap = new ImageGalleryAdapter(context, null, Clases.Tipos.Secciones.Home, 0);

            if (null != imgGalleryAdap)
            {
                imgGallery.SetUnselectedAlpha(1);
                imgGallery.SetAnimationDuration(500);
                imgGallery.SetClipToPadding(true);
                imgGallery.SetClipChildren(true);

                imgGallery.Adapter = imgGalleryAdap;
                // Restores the last selected image. The marker is first set at position 0, and
                // imgGallery_ItemSelected moves it on each later selection.
                imgGallery.SetSelection(imageGallerySel, true);
                GalleryConfig.MarcarPosicion(view, imgGallery.Adapter.Count, 0);
            }
            else
            {
                Toast.MakeText(context, Idioma.GetResourceString(context, Resource.String.basedatos_errorlectura),
                    ToastLength.Short).Show();
            }

            // CerrarGrupos runs before SetExpandableListViewSize, so the list is sized for its
            // collapsed state.
            MyExpandableListView.CerrarGrupos(elstView);
            MyExpandableListView.SetExpandableListViewSize(elstView);
        }

        /// <summary>
        /// Returns early when OnStop has cleared the gallery or it has no adapter. Otherwise it
        /// moves the position marker and stores the position for the next OnStart.
        /// </summary>
        private void imgGallery_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            if (imgGallery == null) return;

            if (imgGallery.Adapter == null) return;
            GalleryConfig.MarcarPosicion(view, imgGallery.Adapter.Count, e.Position);
            imageGallerySel = e.Position;
        }

        /// <summary>
        /// Weather and agenda reload on each resume. The agenda loads only when it was found
        /// available.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            ElTiempoCargar();
            if (agendaDisponible) AgendaCargar();
        }

        public override void OnStop()
        {
            // Drops the gallery reference. OnStart looks the gallery up again.
            if (imgGallery != null) imgGallery = null;

            base.OnStop();
        }

        #endregion

        #region Metodos privados

        /// <summary>
        /// Keeps every Informacion section and the first three Dinamica sections, in their original
        /// order, and skips any other type. For example, the list [Info A, Din 1, Din 2, Info B,
        /// Din 3, Din 4] becomes [Info A, Din 1, Din 2, Info B, Din 3].
        /// </summary>
        private void CargarSecciones()
        {
            // A new list on each call keeps repeated OnStart calls from adding the same sections
            // twice.
            seccionesHome = new List<SeccionMenu>();

            int cont = 0;

            foreach (var secc in secciones)
            {
                if (secc.seccionTipo == Clases.Tipos.Secciones.Informacion)
                    seccionesHome.Add(secc);


                if (secc.seccionTipo == Clases.Tipos.Secciones.Dinamica && cont < 3)
                {
                    seccionesHome.Add(secc);
                    cont++;
                }
            }

            if (null != seccionesHome)
            {
                var adap = new HomeAdapter(context, seccionesHome, Clases.Tipos.SeccionesDiseño.Secciones);
                elstView.SetAdapter(adap);
            }
        }

        /// <summary>
        /// Group 0 opens its section directly, at child 0, instead of expanding. Any other group
        /// toggles: the list is resized before it expands and after it collapses, so the height
        /// matches what is shown.
        /// </summary>
        private void elstView_GroupClick(object sender, ExpandableListView.GroupClickEventArgs e)
        {
            if (e.GroupPosition == 0)
            {
                Fragment fragment = new Seccion(seccionesHome[e.GroupPosition], 0);
                IniciarFragment(fragment, e.GroupPosition);
                return;
            }

            var viewSender = ((ExpandableListView)sender);

            // The clicked position is passed to CerrarGrupos before the expand or collapse
            // decision.
            MyExpandableListView.CerrarGrupos(viewSender, e.GroupPosition);

            if (!viewSender.IsGroupExpanded(e.GroupPosition))
            {
                MyExpandableListView.SetExpandableListViewSize(elstView, e.GroupPosition, Clases.Tipos.Secciones.Home);
                viewSender.ExpandGroup(e.GroupPosition);
            }
            else
            {
                viewSender.CollapseGroup(e.GroupPosition);
                MyExpandableListView.SetExpandableListViewSize(elstView);
            }
        }

        private void elstView_ChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            AbrirFicha(e.GroupPosition, e.ChildPosition);
        }

        /// <summary>
        /// Only groups after the first open a child entry, since group 0 is opened by its group
        /// click. The section and the child index go to the new Seccion fragment.
        /// </summary>
        private void AbrirFicha(int groupPos, int childPos)
        {
            Fragment fragment = null;

            if (groupPos > 0)
            {
                fragment = new Seccion(seccionesHome[groupPos], childPos);
                IniciarFragment(fragment, groupPos);
            }
        }

        private void ConfigurarActionBar()
        {
            var act = Activity;
            act.ActionBar.Title = "";
            act.ActionBar.SetIcon(Resource.Drawable.ic_launcher);
        }

        /// <summary>
        /// Replaces content_frame with fade animations and adds the change to the back stack, so
        /// Back returns to Home.
        /// </summary>
        private void IniciarFragment(Android.Support.V4.App.Fragment fragment, int position)
        {
            const int custom_anim_enter_id = Android.Resource.Animation.FadeIn;
            const int custom_anim_exit_id = Android.Resource.Animation.FadeOut;

            supportFragmentManager.BeginTransaction()
                .SetCustomAnimations(custom_anim_enter_id, custom_anim_exit_id)
                .Replace(Resource.Id.content_frame, fragment, fragment.Tag)
                .AddToBackStack(null)
                .Commit();
        }

        /// <summary>
        /// The menu is built for the Home section, and agendaDisponible is passed on.
        /// </summary>
        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            MenuSuperior.Crear(menu, inflater, Clases.Tipos.Secciones.Home, agendaDisponible);
        }

        #endregion

        #region El Tiempo

        /// <summary>
        /// Any exception is shown as a short toast with the inner exception's message when there is
        /// one.
        /// </summary>
        private void ElTiempoCargar()
        {
            try
            {
                var refrescar = Clases.Configuracion.ElTiempo.EsNecesarioActualizar();
                var hayConn = Conexion.Disponible(context);
                refrescar = true;
                // With no connection, the tile shows the no-connection text and the no-info icon,
                // and returns before any fetch.
                if (!hayConn && refrescar)
                {
                    txtElTiempoEstado.Text = Idioma.GetResourceString(context,
                        Resource.String.conexion_nodisponible);
                    txtElTiempoTemperatura.Text = "";
                    imgElTiempoEstado.SetImageResource(Resource.Drawable.eltiempo_no_info);
                    return;
                }
                if (!hayConn)
                {
                    UpdateWeather(null);
                    return;
                }
                // Placeholder text and icon are shown first, then FetchWeather later passes its
                // result to UpdateWeather.
                if (refrescar)
                {
                    txtElTiempoEstado.Text = Idioma.GetResourceString(context, Resource.String.eltiempo_actualizando);
                    txtElTiempoTemperatura.Text = "";
                    imgElTiempoEstado.SetImageResource(Resource.Drawable.eltiempo_actualizando);
                    weatherControler.FetchWeather(UpdateWeather);
                    return;
                }
                if (context.Intent.GetStringExtra("eltiempotemperatura") == null ||
                    context.Intent.GetStringExtra("eltiempotemperatura").Trim().Length == 0)
                {
                    txtElTiempoEstado.Text = Idioma.GetResourceString(context, Resource.String.eltiempo_actualizando);
                    txtElTiempoTemperatura.Text = "";
                    imgElTiempoEstado.SetImageResource(Resource.Drawable.eltiempo_actualizando);
                    weatherControler.FetchWeather(UpdateWeather);
                    return;
                }

                UpdateWeather(null);
            }
            catch (Exception ex)
            {
                Toast.MakeText(context, ex.InnerException != null ? ex.InnerException.Message : ex.Message,
                    ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Fills the weather tile from a fetched result or, failing that, from the Intent extras an
        /// earlier call cached. This can run as the fetch callback, so every view update goes
        /// through RunOnUiThread.
        /// </summary>
        private void UpdateWeather(Weather weather)
        {
            try
            {
                var estado = Idioma.GetResourceString(context, Resource.String.eltiempo_noninformacion);
                var temperatura = "";
                var tempForm = Clases.Configuracion.ElTiempo.UnidadesTemperaturaFormato(Clases.Configuracion.ElTiempo.UnidadesTemperatura());
                // Starts from the cached icon, or the no-info drawable when none is cached.
                imageWeatherSel = context.Intent.GetIntExtra("eltiempoicono", Resource.Drawable.eltiempo_no_info);

                accesoWeatherForecast = true;
                if (weather != null)
                {
                    if (null != weather.Main)
                    {
                        // Only the first weather entry is used.
                        estado = weather.WeatherObjects[0].Description;
                        if (estado.Trim().Length > 0)
                        {
                            // The length check guards estado[0] against an empty or blank
                            // description. Otherwise the first letter is capitalised, so "light
                            // rain" becomes "Light rain".
                            estado = char.ToUpper(estado[0]) + estado.Substring(1);
                        }
                        temperatura = string.Format(tempForm, weather.Main.Temp);
                        imageWeatherSel = WeatherIcon.GetIdResource(weather.WeatherObjects[0].Icon);

                        // Caches the values on the activity's Intent, so later calls without a
                        // fresh result can reuse them.
                        context.Intent.PutExtra("eltiempoestado", estado);
                        context.Intent.PutExtra("eltiempotemperatura", temperatura);
                        context.Intent.PutExtra("eltiempoicono", imageWeatherSel);
                    }
                    else
                    {
                        // A result without Main falls back to the cached extras. With no cache,
                        // the tile keeps the no-information text and accesoWeatherForecast is
                        // cleared.
                        if (context.Intent.GetStringExtra("eltiempoestado") != null)
                        {
                            estado = context.Intent.GetStringExtra("eltiempoestado");
                            temperatura = context.Intent.GetStringExtra("eltiempotemperatura");
                            imageWeatherSel = context.Intent.GetIntExtra("eltiempoicono", Resource.Drawable.eltiempo_no_info);
                        }
                        else
                        {
                            accesoWeatherForecast = false;
                        }
                    }
                }
                else
                {
                    if (context.Intent.GetStringExtra("eltiempoestado") != null)
                    {
                        estado = context.Intent.GetStringExtra("eltiempoestado");
                        temperatura = context.Intent.GetStringExtra("eltiempotemperatura");
                        imageWeatherSel = context.Intent.GetIntExtra("eltiempoicono", Resource.Drawable.eltiempo_no_info);
                    }
                    else
                    {
                        Clases.Configuracion.ElTiempo.Marcar(DateTime.Now.AddHours(-8));
                        accesoWeatherForecast = false;
                    }
                }

                // The lambdas capture the locals estado and temperatura. imageWeatherSel is a
                // field, so it is read when its callback runs.
                context.RunOnUiThread(() => imgElTiempoEstado.SetImageResource(imageWeatherSel));
                context.RunOnUiThread(() => txtElTiempoEstado.Text = estado ?? string.Empty);
                context.RunOnUiThread(() => txtElTiempoTemperatura.Text = temperatura ?? string.Empty);
            }
            catch (Exception ex)
            {
                context.RunOnUiThread(
                    () =>
                        Toast.MakeText(context, ex.InnerException != null ? ex.InnerException.Message : ex.Message,
                            ToastLength.Short).Show());
            }
        }

        /// <summary>
        /// Opens the weather screen tagged "eltiempoHome" on the back stack. Errors are shown in a
        /// MessageBox rather than a toast.
        /// </summary>
        private void rLayoutElTiempo_Click(object sender, EventArgs e)
        {
            try
            {
                Android.Support.V4.App.Fragment fragment = new ElTiempo(supportFragmentManager, IncioOrigen.Home);
                if (fragment != null)
                    supportFragmentManager.BeginTransaction()
                        .SetCustomAnimations(Android.Resource.Animation.FadeIn,
                            Android.Resource.Animation.FadeOut)
                        .Replace(Resource.Id.content_frame, fragment, "eltiempoHome")
                        .AddToBackStack(null)
                        .Commit();
                else
                {
                    Toast.MakeText(context, Idioma.GetResourceString(context, Resource.String.error_general),
                        ToastLength.Short).Show();
                }
            }
            catch (Exception ex)
            {
                var showMessage = new MessageBox();
                showMessage.Show(context, ex.Message, Idioma.GetResourceString(context, Resource.String.basedatos_avisotitulo));
            }
        }

        #endregion

        #region Agenda

        /// <summary>
        /// Runs on a pool thread. It shows placeholders (an empty date, "..." as the time and the
        /// no-events message in the place field), then queries the next event from now. The finally
        /// block fills the tile only when an event was found, so after an error or with no event
        /// the placeholders stay.
        /// </summary>
        private void AgendaCargar()
        {
            // Cleared before the task starts, so a tap during the query opens the agenda at the
            // current time with position -1.
            proximoEvento = null;

            Task.Factory.StartNew(() =>
            {
                try
                {
                    if (agendaDisponible)
                    {
                        // Every view change is posted with RunOnUiThread because this code runs
                        // off the UI thread.
                        context.RunOnUiThread(
                            () => { txtAgendaProxEventoFecha.Text = ""; });

                        context.RunOnUiThread(
                            () => { txtAgendaProxEventoHora.Text = "..."; });

                        context.RunOnUiThread(
                            () => { txtAgendaProxEventoTitulo.Text = ""; });

                        context.RunOnUiThread(
                                () => { txtAgendaProxEventoUbicacion.Text = Idioma.GetResourceString(context, Resource.String.agenda_noeventosenagenda); });

                        proximoEvento = DataBase.Agenda.EventoProximo(DateTime.Now);
                    }
                }
                catch (Exception ex)
                {
                    context.RunOnUiThread(
                        () =>
                            Toast.MakeText(context, ex.InnerException != null ? ex.InnerException.Message : ex.Message,
                                ToastLength.Short).Show());
                }
                finally
                {
                    // The callbacks use this copy, since a later AgendaCargar clears the field
                    // before they run.
                    var evento = proximoEvento;
                    // An event without an Entity leaves the placeholders in place.
                    if (evento != null && evento.Entity != null)
                    {
                        context.RunOnUiThread(
                            () =>
                            {
                                txtAgendaProxEventoFecha.Text = Fechas.FechaDescripcionDia(context,
                                    evento.FechaHora);
                            });

                        context.RunOnUiThread(
                            () =>
                            {
                                txtAgendaProxEventoHora.Text =
                                    Clases.Configuracion.Idioma.ObtenerFormatoHora(evento.FechaHora);
                            });

                        context.RunOnUiThread(
                            () => { txtAgendaProxEventoTitulo.Text = evento.Titulo ?? string.Empty; });

                        context.RunOnUiThread(
                            () => { txtAgendaProxEventoUbicacion.Text = evento.Lugar ?? string.Empty; });
                    }
                }
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Opens the agenda at the next event's date and its position within that day. When no
        /// event is known, it opens at now with -1. The fragment is tagged "agendaHome" and added
        /// to the back stack.
        /// </summary>
        private void rLayoutAgenda_Click(object sender, EventArgs e)
        {
            var dateAux = DateTime.Now;
            var posicionEvento = -1;
            if (proximoEvento != null)
            {
                dateAux = proximoEvento.FechaHora;
                posicionEvento = DataBase.Agenda.EventoPosicionDia(context, proximoEvento);
            }

            try
            {
                Android.Support.V4.App.Fragment fragment = new Agenda(supportFragmentManager, dateAux,
                    IncioOrigen.Home, posicionEvento);
                if (fragment != null)
                    supportFragmentManager.BeginTransaction()
                        .SetCustomAnimations(Android.Resource.Animation.FadeIn,
                            Android.Resource.Animation.FadeOut)
                        .Replace(Resource.Id.content_frame, fragment, "agendaHome")
                        .AddToBackStack(null)
                        .Commit();
                else
                {
                    Toast.MakeText(context, Idioma.GetResourceString(context, Resource.String.error_general),
                        ToastLength.Short).Show();
                }
            }
            catch (Exception ex)
            {
                var showMessage = new MessageBox();
                showMessage.Show(context, ex.Message, Idioma.GetResourceString(context, Resource.String.basedatos_avisotitulo));
            }
        }

        #endregion
    }
}
