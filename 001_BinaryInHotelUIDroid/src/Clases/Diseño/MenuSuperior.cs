/*
 * Inflates the top bar's menu resources into the given menu, leaving out the item of the screen
 * being shown. The three-argument Crear reads agenda availability from the database and passes it
 * to the four-argument one. The notifications item is chosen from the unread count, so each count
 * has its own menu resource.
 */
using Android.Views;
using Binary.InHotel.UI.Droid.Clases.Datos;
using Binary.InHotel.UI.Droid.Clases.Tipos;

namespace Binary.InHotel.UI.Droid.Clases.Diseño
{
    /// <summary>
    /// Builds the top bar of a screen: home, weather, agenda, location, notifications and call,
    /// each from its own menu resource, without the screen's own item.
    /// </summary>
    public static class MenuSuperior
    {
        public static void Crear(IMenu menu, MenuInflater inflater, Secciones seccion)
        {
            Crear(menu, inflater, seccion, DataBase.Agenda.Disponible());
        }

        /// <summary>
        /// Takes agenda availability from the caller instead of reading it from the database.
        /// </summary>
        public static void Crear(IMenu menu, MenuInflater inflater, Secciones seccion, bool agendaDisponible)
        {
            if (seccion != Secciones.Home)
                inflater.Inflate(Resource.Menu.menuHotelHome, menu);

            if (seccion != Secciones.ElTiempo)
                inflater.Inflate(Resource.Menu.menuTiempo, menu);

            // The agenda item is left out on the agenda screen and also whenever the agenda is not
            // available.
            if (seccion != Secciones.Agenda && agendaDisponible)
                inflater.Inflate(Resource.Menu.menuAgendaHoy, menu);

            if (seccion != Secciones.Localizacion)
                inflater.Inflate(Resource.Menu.menuLocalizacion, menu);

            if (seccion != Secciones.Notificaciones)
                inflater.Inflate(MenuNotificaciones(), menu);

            // The phone item is added on every screen, since no section excludes it.
            inflater.Inflate(Resource.Menu.menuTelefono, menu);
        }

        /// <summary>
        /// The notifications item shows the unread count: 1 to 9, or 9+ above that.
        /// </summary>
        static int MenuNotificaciones()
        {
            int[] menus = new int[] {
                Resource.Menu.menuNotificaciones, Resource.Menu.menuNotificaciones1, Resource.Menu.menuNotificaciones2,
                Resource.Menu.menuNotificaciones3, Resource.Menu.menuNotificaciones4, Resource.Menu.menuNotificaciones5,
                Resource.Menu.menuNotificaciones6, Resource.Menu.menuNotificaciones7, Resource.Menu.menuNotificaciones8,
                Resource.Menu.menuNotificaciones9 };

            int noLeidas = ServiceLocatorHelper.TraerServiceLocator().NotificationsStoreService.UnreadCount;

            // The index is the unread count: 0 gives the plain item, 4 gives menuNotificaciones4,
            // and 10 or more gives the 9+ item.
            return noLeidas < menus.Length ? menus[noLeidas] : Resource.Menu.menuNotificaciones9p;
        }
    }
}
