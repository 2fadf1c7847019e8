/*
 * Section kinds. MainActivity chooses the fragment, animation and back stack handling from this
 * value, and HomeInicio marks the first home screen.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum Secciones
    {
        Home, HomeInicio, Informacion, Habitaciones, BaresRestaurantes, Instalaciones, Servicios, Actividades, Experiencias, Zona, Contacto
        , Social, Ajustes, AcercaDe, Widgets, Localizacion, ElTiempo, Agenda, Dinamica, NoDefinida
        , Notificaciones
    }
}
