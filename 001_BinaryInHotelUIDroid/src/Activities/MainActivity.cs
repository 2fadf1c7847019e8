/*
 * Hosts the app's main screen: a side drawer with an expandable menu of sections, action bar
 * shortcuts, and a content frame where fragments are swapped. A drawer tap only records the chosen
 * group and child and closes the drawer; the fragment switch happens when the close finishes,
 * through MainActivity_DrawerClose, MenuLateralClick and IniciarFragment. OnCreate registers with
 * GCM, which also stores this activity in the static instance, and each OnResume shows a
 * notification whose id arrives in the "notificacion" intent extra. OnStop starts a background
 * data load when one is needed, and a later drawer close rebuilds the menu if a newer sync time is
 * found.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.WindowsAzure.MobileServices;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V4.View;
using Android.OS;
using Android.Graphics;
using System.Net.Http;
using Binary.InHotel.UI.Droid.Clases.OpenWeather;
using Android.Content.PM;
using Android.Content.Res;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using Binary.InHotel.UI.Droid.Services.Notification;
using Gcm.Client;

namespace Binary.InHotel.UI.Droid.Activities
{
    /// <summary>
    /// SingleTask means an intent for an already running instance goes to OnNewIntent instead of
    /// creating a second activity, and the screen is locked to portrait.
    /// </summary>
    [Activity(Label = "", MainLauncher = false, LaunchMode = LaunchMode.SingleTask, Theme = "@android:style/Theme.Holo.Light", ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FragmentActivity
    {
        #region Atributos

        /// <summary>
        /// Replaced by the live activity in RegisterWithGCM; until OnCreate runs, and again once
        /// that activity is destroyed, this holds an instance the framework never started.
        /// </summary>
        public static MainActivity instance = new MainActivity();

        private const int OPT_MENU_AJUSTES_ID = 0;
        private const int OPT_MENU_ACERCADE_ID = 1;

        /// <summary>
        /// Raises DrawerClosed and DrawerOpened, which drive the deferred navigation and the
        /// options menu refresh.
        /// </summary>
        private Helpers.MyActionBarDrawerToggle m_DrawerToggle;
        private string m_DrawerTitle;
        private string m_Title;

        private Android.Support.V4.Widget.DrawerLayout m_Drawer;
        private ExpandableListView m_DrawerList;

        /// <summary>
        /// Static, so it is shared by every instance of the activity; drawer group positions index
        /// straight into it in MenuLateralClick and m_DrawerList_GroupClick, so its order must
        /// match the adapter's groups.
        /// </summary>
        private static List<Binary.InHotel.UI.Droid.Clases.Datos.SeccionMenu> secciones;

        /// <summary>
        /// True while no background load is running: Sincronizar clears it before starting one and
        /// the task's finally block sets it back.
        /// </summary>
        bool llamarSincronizar = true;
        /// <summary>
        /// A value of -1 means no pending drawer selection; the click handlers set it and
        /// MainActivity_DrawerClose consumes it and resets it to -1.
        /// </summary>
        private int selGroup = -1;
        private int selChild = -1;

        /// <summary>
        /// The sync time the current menu was built from; MainActivity_DrawerClose compares it with
        /// the latest one to decide whether to rebuild the menu.
        /// </summary>
        private DateTime ultimaSincroMenuLateral = Clases.Sistema.Sincronizacion.UltimaSincronizacion();

        #endregion

        #region Propiedades

        public static MainActivity CurrentActivity
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Fetched from the service locator on every read rather than cached.
        /// </summary>
        public MobileServiceClient CurrentClient
        {
            get
            {
                return Clases.ServiceLocatorHelper.TraerServiceLocator().SynchronizationService.Client;
            }
        }
        #endregion

        #region Eventos override Activity

        /// <summary>
        /// SetContentView must come first so the FindViewById calls below can find the drawer and
        /// list, and both must exist before CargarMenuLateral builds the adapter over them.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.contenido_principal);

            Clases.Idioma.Establecer(this);

            try
            {
                m_Drawer = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
                m_DrawerList = FindViewById<ExpandableListView>(Resource.Id.left_drawer);

                m_DrawerList.GroupClick += m_DrawerList_GroupClick;
                m_DrawerList.ChildClick += m_DrawerList_ChildClick;

                m_Drawer.SetDrawerShadow(Resource.Drawable.myshadow, GravityCompat.Start);
                m_DrawerToggle = new Helpers.MyActionBarDrawerToggle(this, m_Drawer, Resource.Drawable.ic_drawer, Resource.String.drawer_open, Resource.String.drawer_close);

                // Removing the handler before adding it leaves exactly one subscription per event.
                m_DrawerToggle.DrawerClosed -= MainActivity_DrawerClose;
                m_DrawerToggle.DrawerClosed += MainActivity_DrawerClose;

                m_DrawerToggle.DrawerOpened -= MainActivity_DrawerOpened;
                m_DrawerToggle.DrawerOpened += MainActivity_DrawerOpened;

                // Routes the layout's drawer callbacks to the toggle, which turns them into the
                // DrawerClosed and DrawerOpened events above.
                m_Drawer.SetDrawerListener(m_DrawerToggle);

                // If any GCM check throws here, control jumps to a catch below and the action bar
                // and menu setup after this call does not run.
                RegisterWithGCM();

                ConfiguracionActionBar();
                CargarMenuLateral();

                // On a fresh start, group -1 maps to HomeInicio, which replaces the frame with no
                // back stack entry; on recreation the fragment manager restores the previous
                // fragments, so nothing new is added.
                if (savedInstanceState == null)
                {
                    MenuLateralClick(-1, 0);
                }
            }
            catch(Java.Lang.Exception exJava) 
            {
                string strMensaje = (exJava.InnerException ?? exJava).Message;
                string strTitulo = Clases.Idioma.GetResourceString(this, Resource.String.MensajeAtencion);

                Clases.Sistema.MessageBox mensaje = new InHotel.UI.Droid.Clases.Sistema.MessageBox();
                mensaje.Show(this, strMensaje, strTitulo);
            }
            catch(Exception ex)
            {
                string strMensaje = (ex.InnerException ?? ex).Message;
                string strTitulo = Clases.Idioma.GetResourceString(this, Resource.String.MensajeAtencion);

                Clases.Sistema.MessageBox mensaje = new InHotel.UI.Droid.Clases.Sistema.MessageBox();
                mensaje.Show(this, strMensaje, strTitulo);
            }
        }

        /// <summary>
        /// Runs the pending drawer selection, then checks for newer data. Example: tapping child 2
        /// of group 3 stores 3 and 2, and this call then runs MenuLateralClick(3, 2).
        /// </summary>
        private void MainActivity_DrawerClose(object o, Helpers.ActionBarDrawerEventArgs args)
        {
            // Makes OnPrepareOptionsMenu run again so the action items, hidden while the drawer
            // was open, are shown.
            this.InvalidateOptionsMenu();

            if (selGroup >= 0)
            {
                MenuLateralClick(selGroup, selChild);
                // Only selGroup is reset; selChild keeps its value until the next tap overwrites
                // it.
                selGroup = -1;
            }

            DateTime ultimaSincro = Clases.Sistema.Sincronizacion.UltimaSincronizacion();

            // A newer sync time means the data may have changed since the menu was built, so the
            // sections are reloaded and a new adapter is set.
            if (ultimaSincroMenuLateral < ultimaSincro)
            {
                CargarMenuLateral();
                ultimaSincroMenuLateral = ultimaSincro;
            }
            
        }

        private void MainActivity_DrawerOpened(object o, Helpers.ActionBarDrawerEventArgs args)
        {
            // Lets OnPrepareOptionsMenu hide the action items while the drawer is open.
            this.InvalidateOptionsMenu();
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Runs on every resume; NotificacionMostrar blanks the extra after showing it, so the
            // same notification is not shown twice.
            NotificacionMostrar();
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // A notification tap while running arrives here; OnResume then shows it.
            this.Intent = intent;
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Skips starting a load while one is still running.
            if(!llamarSincronizar)
            {
                return;
            }
            Sincronizar();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The destroyed activity and its views are not kept alive by the static field.
            if (instance == this)
            {
                instance = new MainActivity();
            }
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            // Sync the toggle state after onRestoreInstanceState has occurred.
            m_DrawerToggle.SyncState();

        }

        /// <summary>
        /// Forwards the change so the toggle can refresh its drawer indicator.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            m_DrawerToggle.OnConfigurationChanged(newConfig);
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Enabling the home button makes taps on the app icon reach OnOptionsItemSelected, where
        /// the drawer toggle handles them.
        /// </summary>
        private void ConfiguracionActionBar()
        {
            ActionBar.SetLogo(Resource.Drawable.ic_action_logo);
            ActionBar.SetDisplayHomeAsUpEnabled(true);
            ActionBar.SetHomeButtonEnabled(true);
        }

        /// <summary>
        /// Replaces the static section list and builds a new adapter, so group positions always
        /// refer to the latest list.
        /// </summary>
        private void CargarMenuLateral()
        {
            secciones = Clases.Datos.MenuSecciones.SeccionesCargar(this, Clases.Tipos.SeccionesDiseño.MenuLateral);
            ConfigurarMenuLateral();
        }

        private void ConfigurarMenuLateral()
        {
            Adapters.MenuLateralAdapter adapter = new InHotel.UI.Droid.Adapters.MenuLateralAdapter(this, secciones, Clases.Tipos.SeccionesDiseño.MenuLateral, m_Drawer, m_DrawerList);
            m_DrawerList.SetAdapter(adapter);
        }

        /// <summary>
        /// Maps a drawer group to its section type and reuses the fragment already registered under
        /// that section's tag, creating one only when none is found. A negative group gives
        /// HomeInicio. Types with no case here, and Social, which sets a tag but no fragment, leave
        /// fragment null, so the tap shows nothing.
        /// </summary>
        private void MenuLateralClick(int groupPos, int childPos)
        {
            Android.Support.V4.App.Fragment fragment = null;
            string tagFragment = "";
            Binary.InHotel.UI.Droid.Clases.Tipos.Secciones tipoSeccion = InHotel.UI.Droid.Clases.Tipos.Secciones.Home;

            if (groupPos < 0)
            {
                tipoSeccion = Binary.InHotel.UI.Droid.Clases.Tipos.Secciones.HomeInicio;
            }
            else
            {
                tipoSeccion = secciones[groupPos].seccionTipo;
            }

            switch (tipoSeccion)
            {
                // Always builds a new Home without a tag lookup, since IniciarFragment replaces
                // the frame for this type without a back stack entry.
                case Binary.InHotel.UI.Droid.Clases.Tipos.Secciones.HomeInicio:
                    tagFragment = "home";
                    fragment = new Fragments.Home(SupportFragmentManager, secciones);
                    break;
                case Binary.InHotel.UI.Droid.Clases.Tipos.Secciones.Home:
                    tagFragment = "home";
                    fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                    if (fragment == null)
                    {
                        fragment = new Binary.InHotel.UI.Droid.Fragments.Home(SupportFragmentManager, secciones);
                    }
                    break;
                // Informacion always opens its section at card 0, whatever child was tapped.
                case Clases.Tipos.Secciones.Informacion:
                    if (secciones != null)
                    {
                        tagFragment = "informacion";
                        fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                        if (fragment == null)
                        {
                            fragment = new Binary.InHotel.UI.Droid.Fragments.Seccion(secciones[groupPos], 0);
                        }
                    }
                    break;
                case Binary.InHotel.UI.Droid.Clases.Tipos.Secciones.Localizacion:
                    tagFragment = "localizacion";
                    fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                    if (fragment == null)
                    {
                        fragment = new Binary.InHotel.UI.Droid.Fragments.Localizacion();
                    }
                    break;
                // Each card gets its own tag, so it is cached separately: group 3, child 2 gives
                // "dinamica3-2".
                case Binary.InHotel.UI.Droid.Clases.Tipos.Secciones.Dinamica:
                    if ((secciones != null) && (secciones[groupPos].Fichas != null))
                    {
                        tagFragment = "dinamica" + groupPos.ToString() + "-" + childPos.ToString();
                        fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                        if (fragment == null)
                        {
                            fragment = new Binary.InHotel.UI.Droid.Fragments.Seccion(secciones[groupPos], childPos);
                        }
                    }
                    break;
                case Binary.InHotel.UI.Droid.Clases.Tipos.Secciones.Experiencias:
                    tagFragment = "experiencias";
                    fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                    if (fragment == null)
                    {
                        fragment = new Binary.InHotel.UI.Droid.Fragments.Experiencias();
                    }
                    break;
                case Binary.InHotel.UI.Droid.Clases.Tipos.Secciones.Contacto:
                    tagFragment = "contacto";
                    fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                    if (fragment == null)
                    {
                        fragment = new Binary.InHotel.UI.Droid.Fragments.Contacto();
                    }
                    break;
                case Binary.InHotel.UI.Droid.Clases.Tipos.Secciones.Social:
                    tagFragment = "social";
                    break;
                case Binary.InHotel.UI.Droid.Clases.Tipos.Secciones.Ajustes:
                    tagFragment = "ajustes";
                    fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                    if (fragment == null)
                    {
                        fragment = new Binary.InHotel.UI.Droid.Fragments.Ajustes();
                    }
                    break;
                case Binary.InHotel.UI.Droid.Clases.Tipos.Secciones.AcercaDe:
                    tagFragment = "acercade";
                    fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                    if (fragment == null)
                    {
                        fragment = new Binary.InHotel.UI.Droid.Fragments.Acercade();
                    }
                    break;
            }

            if (fragment != null)
            {
                IniciarFragment(fragment, groupPos, tagFragment, tipoSeccion);
            }
        }

        /// <summary>
        /// A group with no cards (null or empty Fichas) acts like a leaf: it records child 0 and
        /// closes the drawer, and navigation happens on close. A group with cards is expanded or
        /// collapsed instead, after CerrarGrupos is called with the tapped position.
        /// </summary>
        private void m_DrawerList_GroupClick(object sender, ExpandableListView.GroupClickEventArgs e)
        {
            if ((secciones[e.GroupPosition].Fichas == null) || (secciones[e.GroupPosition].Fichas.Count == 0))
            {
                selGroup = e.GroupPosition;
                selChild = 0;

                m_Drawer.CloseDrawer(GravityCompat.Start);
                return;
            }

            ExpandableListView expListView = (ExpandableListView)sender;
            Clases.Controles.MyExpandableListView.CerrarGrupos(expListView, e.GroupPosition);

            if (!expListView.IsGroupExpanded(e.GroupPosition))
            {
                expListView.ExpandGroup(e.GroupPosition);
            }
            else
            {
                expListView.CollapseGroup(e.GroupPosition);
            }
        }

        /// <summary>
        /// Only records the child and closes the drawer; MainActivity_DrawerClose opens the section
        /// once the close finishes.
        /// </summary>
        private void m_DrawerList_ChildClick(object sender, ExpandableListView.ChildClickEventArgs e)
        {
            try
            {
                selGroup = e.GroupPosition;
                selChild = e.ChildPosition;
                m_Drawer.CloseDrawer(GravityCompat.Start);
            }
            catch(Exception ex)
            {
                Clases.Sistema.MessageBox mensaje = new InHotel.UI.Droid.Clases.Sistema.MessageBox();
                mensaje.Show(this, ex.Message, "Atención");
             }
        }

        /// <summary>
        /// Each shortcut looks up its fragment by tag, creating a new one if none exists, and shows
        /// a found one again only if it is not visible, so tapping the screen already shown does
        /// nothing. Every item then goes to the drawer toggle, which returns true for the home
        /// button; other items fall through to the base call.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Android.Support.V4.App.Fragment fragment = null;
            string tagFragment = "";

            switch (item.ItemId)
            {
            case Resource.Id.action_notificaciones:
                tagFragment = "notificaciones";
                fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                if (fragment == null)
                {
                    IniciarFragment(new InHotel.UI.Droid.Fragments.Notificaciones(this.SupportFragmentManager, Clases.Tipos.IncioOrigen.MenuSuperior), 0, tagFragment, Clases.Tipos.Secciones.Notificaciones);
                }
                else
                {
                    if (!fragment.IsVisible)
                    {
                        IniciarFragment(fragment, 0, tagFragment, Clases.Tipos.Secciones.Notificaciones);
                    }
                }
                    
                    break;
            case Resource.Id.action_eltiempo:
                tagFragment = "eltiempo";
                fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                if (fragment == null)
                {
                    IniciarFragment(new InHotel.UI.Droid.Fragments.ElTiempo(this.SupportFragmentManager, Clases.Tipos.IncioOrigen.MenuSuperior), 0, tagFragment, Clases.Tipos.Secciones.ElTiempo);
                }
                else
                {
                    if (!fragment.IsVisible)
                    {
                        IniciarFragment(fragment, 0, tagFragment, Clases.Tipos.Secciones.ElTiempo);
                    }
                };
                break;
            case Resource.Id.action_home:
                tagFragment = "home";
                fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                if (fragment == null)
                {
                    IniciarFragment(new Binary.InHotel.UI.Droid.Fragments.Home(SupportFragmentManager, secciones), 0, tagFragment, Clases.Tipos.Secciones.Home);
                }
                else
                {
                    if (!fragment.IsVisible)
                    {
                        IniciarFragment(fragment, 0, tagFragment, Clases.Tipos.Secciones.Home);
                    }
                }
                break;
            case Resource.Id.action_localizacion:
                tagFragment = "localizacion";
                fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                if (fragment == null)
                {
                    IniciarFragment(new InHotel.UI.Droid.Fragments.Localizacion(), 0, tagFragment, Clases.Tipos.Secciones.Localizacion);
                }
                else
                {
                    if (!fragment.IsVisible)
                    {
                        IniciarFragment(fragment, 0, tagFragment, Clases.Tipos.Secciones.Localizacion);
                    }
                };
                break;
            case Resource.Id.action_agenda:
                tagFragment = "agenda";
                fragment = SupportFragmentManager.FindFragmentByTag(tagFragment);
                if (fragment == null)
                {
                    IniciarFragment(new InHotel.UI.Droid.Fragments.Agenda(this.SupportFragmentManager, DateTime.Now, Clases.Tipos.IncioOrigen.MenuSuperior), 0, tagFragment, Clases.Tipos.Secciones.Agenda);
                }
                else
                {
                    if (!fragment.IsVisible)
                    {
                        IniciarFragment(fragment, 0, tagFragment, Clases.Tipos.Secciones.Agenda);
                    }
                }; 
                break;
            case Resource.Id.action_llamar:
                    Llamar();
                break;
            } 

            if (m_DrawerToggle.OnOptionsItemSelected(item))
            {
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Hides every action item while the drawer is open; the drawer events call
        /// InvalidateOptionsMenu so this runs again after each open and close.
        /// </summary>
        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            bool drawerOpen = m_Drawer.IsDrawerOpen(m_DrawerList);

            for (int i = 0; i < menu.Size(); i++)
            {
                menu.GetItem(i).SetVisible(!drawerOpen);
            }


            return base.OnPrepareOptionsMenu(menu);
        }

        /// <summary>
        /// Dials the hotel's stored phone number. A blank number shows the "not updated" message.
        /// Otherwise the trimmed number becomes a tel: URI, so " 123 " gives "tel:123", and if
        /// starting the dialer throws, a generic message is shown instead.
        /// </summary>
        private void Llamar()
        {
           string strTelefono =  Clases.Datos.DataBase.Hotel.HotelTelefono();

           if (strTelefono.Trim().Length > 0)
           {
                string url = "tel:" + strTelefono.Trim();

                try
                {
                    Android.Net.Uri uri = Android.Net.Uri.Parse(url);
                    Intent intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                }
                catch (Exception ex)
                {
                    Clases.Sistema.MessageBox mensaje = new Clases.Sistema.MessageBox();
                    mensaje.Show(this, Clases.Idioma.GetResourceString(this, Resource.String.mensajeEnVersionFutura), Clases.Idioma.GetResourceString(this, Resource.String.MensajeAtencion));
                }
           }
           else
           {
                Clases.Sistema.MessageBox mensaje = new InHotel.UI.Droid.Clases.Sistema.MessageBox();
                mensaje.Show(this, Clases.Idioma.GetResourceString(this, Resource.String.hotelTelefonoNoActualizado), Clases.Idioma.GetResourceString(this, Resource.String.MensajeAtencion));
           }
            
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// instance is set first so that anything reading CurrentActivity during registration
        /// already gets this activity; the device and manifest checks run before the registration
        /// request.
        /// </summary>
        private void RegisterWithGCM()
        {
            instance = this;
            GcmClient.CheckDevice(this);
            GcmClient.CheckManifest(this);
            GcmClient.Register(this, Services.Notification.BroadcastReceiver.SenderIds);
        }

        /// <summary>
        /// Shows the notification named by the "notificacion" intent extra, which OnNewIntent
        /// updates for taps while the app is running. A null or blank id returns at once. Otherwise
        /// the stored message is shown in a dialog titled with the hotel name, marked read and
        /// saved.
        /// </summary>
        private void NotificacionMostrar()
        {
            string IdNotificacion = this.Intent.GetStringExtra("notificacion");
            if (IdNotificacion == null)
            {
                return;
            }

            if (IdNotificacion.Trim().Length == 0)
            {
                return;
            }

            var notificationStoreService = Clases.ServiceLocatorHelper.TraerServiceLocator().NotificationsStoreService;
            var notificationMessage = notificationStoreService.GetNotification(IdNotificacion);

            string strTitulo = Clases.Datos.DataBase.Hotel.HotelNombre();
            Clases.Sistema.NotificacionDialog mensaje = new InHotel.UI.Droid.Clases.Sistema.NotificacionDialog(this, strTitulo, notificationMessage.Message, false);
            mensaje.Show();

            notificationMessage.Readed = true;
            notificationStoreService.SaveNotifications();

            //notificacion no visible:
            this.Intent.PutExtra("notificacion", "");

        }

        /// <summary>
        /// Clears the action bar title, unchecks the given list position and closes the drawer,
        /// then replaces the content frame. The animation, back stack entry and
        /// BackStack.LimpiarTodo call depend on the section type.
        /// </summary>
        private void IniciarFragment(Android.Support.V4.App.Fragment fragment, int position, string tagFragment,  Binary.InHotel.UI.Droid.Clases.Tipos.Secciones tipoSeccion)
        {
            ActionBar.Title = m_Title = "";

            m_DrawerList.SetItemChecked(position, false);
            m_Drawer.CloseDrawer(m_DrawerList);

            Android.Support.V4.App.FragmentManager fragmentManager = SupportFragmentManager;

            switch (tipoSeccion)
            {
                // The first screen is added with no back stack entry, so back leaves the activity
                // from here.
                case Clases.Tipos.Secciones.HomeInicio:
                    SupportFragmentManager
                        .BeginTransaction()
                        .Replace(Resource.Id.content_frame, fragment, tagFragment)
                         .Commit();
                    return;
                case Clases.Tipos.Secciones.Home:
                   // A Home that is already visible is left as it is; otherwise LimpiarTodo runs
                   // with its second argument set to true before the fade replace.
                   if (!fragment.IsVisible)
                    {
                       Clases.Sistema.BackStack.LimpiarTodo(fragmentManager, true);
                       SupportFragmentManager
                            .BeginTransaction()
                            .SetCustomAnimations(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut)
                            .Replace(Resource.Id.content_frame, fragment, tagFragment)
                              .AddToBackStack(null)
                              .Commit();
                    }
                    break;
                // Drawer sections slide in from the right after LimpiarTodo and are added to the
                // back stack.
                case Clases.Tipos.Secciones.Informacion:
                case Clases.Tipos.Secciones.Experiencias:
                case Clases.Tipos.Secciones.Contacto:
                case Clases.Tipos.Secciones.Ajustes:
                case Clases.Tipos.Secciones.AcercaDe:
                case Clases.Tipos.Secciones.Localizacion:
                case Clases.Tipos.Secciones.Dinamica: 
                    Clases.Sistema.BackStack.LimpiarTodo(fragmentManager);
                    SupportFragmentManager
                        .BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.right_in, Android.Resource.Animation.FadeOut)
                        .Replace(Resource.Id.content_frame, fragment, tagFragment)
                        .AddToBackStack(null)
                        .Commit();
                    break;
                // Action bar screens use a fade instead of the slide, also after LimpiarTodo.
                case Clases.Tipos.Secciones.ElTiempo:
                case Clases.Tipos.Secciones.Agenda:
                case Clases.Tipos.Secciones.Notificaciones:
                    Clases.Sistema.BackStack.LimpiarTodo(fragmentManager);
                    SupportFragmentManager
                        .BeginTransaction()
                        .SetCustomAnimations(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut)
                        .Replace(Resource.Id.content_frame, fragment, tagFragment)
                        .AddToBackStack(null)
                        .Commit();
                    break;
                // Other types slide in without calling LimpiarTodo first.
                default:
                    SupportFragmentManager
                        .BeginTransaction()
                        .SetCustomAnimations(Resource.Animation.right_in, Android.Resource.Animation.FadeOut)
                        .Replace(Resource.Id.content_frame, fragment, tagFragment)
                        .AddToBackStack(null)
                        .Commit();
                    break;
            }
        }

        /// <summary>
        /// Loads data on a thread pool task only when a sync is needed, a connection is available
        /// and no load is running. Errors go to a Toast through RunOnUiThread, because the task is
        /// not on the UI thread. The menu picks up new data on a later drawer close, through the
        /// sync time check.
        /// </summary>
        private void Sincronizar()
        {
            if ((!Clases.Sistema.Sincronizacion.EsNecesario()) || (!Clases.Sistema.Conexion.Disponible(this)))
            {
                return;
            }

            if (!llamarSincronizar)
            {
                return;
            }

            // The flag is set before the task starts, so a second OnStop before it runs does not
            // start another load.
            llamarSincronizar = false;

            Task.Factory.StartNew(() =>
            {
                try
                {
                    Clases.Datos.DataBase.CargarDatos();
                }
                catch (Exception ex)
                {
                    Exception excepcion = ex.InnerException ?? ex;
                    RunOnUiThread(() => Toast.MakeText(this, excepcion.Message, ToastLength.Short).Show());
                }
                finally
                {
                    llamarSincronizar = true;
                }
            }).ConfigureAwait(false);


        }

        #endregion
    }
}
