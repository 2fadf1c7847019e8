/*
 * Picks the drawable for a menu section. The section is either one that comes from the hotel's
 * data (SeccionMenu) or one of the app's own fixed sections, and for some data sections a white
 * variant is swapped in when the Home design is drawn.
 */
using Binary.InHotel.UI.Droid.Clases.Datos;
using Binary.InHotel.UI.Droid.Clases.Tipos;

namespace Binary.InHotel.UI.Droid.Clases.Diseño
{
    /// <summary>
    /// Section icons. The Home design draws on the theme colour, so it takes the white variant
    /// where there is one.
    /// </summary>
    public static class Iconos
    {
        public static int GetIconoSeccion(SeccionMenu seccion, SeccionesDiseño diseño)
        {
            // Only the Home design asks for white. For example, Hotel gives ic_menu_hotel_white in
            // Home and ic_menu_hotel in any other design.
            bool blanco = diseño == SeccionesDiseño.Home;

            switch (seccion.TipoIcono)
            {
                // Inicio, Actividades, Zonas, Experiencias and Social have a single drawable, so
                // they look the same in every design.
                case Core.Entidades.Secciones.Inicio:
                    return Resource.Drawable.ic_menu_inicio;
                case Core.Entidades.Secciones.Hotel:
                    return blanco ? Resource.Drawable.ic_menu_hotel_white : Resource.Drawable.ic_menu_hotel;
                case Core.Entidades.Secciones.Habitaciones:
                    return blanco ? Resource.Drawable.ic_menu_habitaciones_white : Resource.Drawable.ic_menu_habitaciones;
                case Core.Entidades.Secciones.BaresRestaurantes:
                    return blanco ? Resource.Drawable.ic_menu_baresrest_white : Resource.Drawable.ic_menu_baresrest;
                case Core.Entidades.Secciones.Instalaciones:
                    return blanco ? Resource.Drawable.ic_menu_instalaciones_white : Resource.Drawable.ic_menu_instalaciones;
                case Core.Entidades.Secciones.Servicios:
                    return blanco ? Resource.Drawable.ic_menu_servicios_white : Resource.Drawable.ic_menu_servicios;
                case Core.Entidades.Secciones.Actividades:
                    return Resource.Drawable.ic_menu_actividades;
                case Core.Entidades.Secciones.Zonas:
                    return Resource.Drawable.ic_menu_zona;
                case Core.Entidades.Secciones.Experiencias:
                    return Resource.Drawable.ic_menu_opiniones;
                case Core.Entidades.Secciones.Contacto:
                    return blanco ? Resource.Drawable.ic_menu_contacto_white : Resource.Drawable.ic_menu_contacto;
                case Core.Entidades.Secciones.Social:
                    return Resource.Drawable.ic_menu_web;
                // Unlike FichaSubelemento's 0, an unknown type gets the noIcon drawable, so every
                // branch of this method returns a drawable id.
                default:
                    return Resource.Drawable.noIcon;
            }
        }

        /// <summary>
        /// This overload takes the Secciones type imported through this file's usings, which is
        /// distinct from Core.Entidades.Secciones above, and covers Localizacion, Ajustes and
        /// AcercaDe.
        /// </summary>
        public static int GetIconoSeccion(Secciones seccion, SeccionesDiseño diseño)
        {
            switch (seccion)
            {
                case Secciones.Localizacion:
                    return Resource.Drawable.ic_menu_localizacion;
                case Secciones.Ajustes:
                    return Resource.Drawable.ic_menu_ajustes;
                case Secciones.AcercaDe:
                    return Resource.Drawable.ic_menu_logo;
                default:
                    return Resource.Drawable.noIcon;
            }
        }
    }
}
