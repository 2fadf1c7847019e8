/*
 * Sub-element groups: services, equipment, extras, or NoDefinido.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum SubElementos
    {
        Servicio, Equipamiento, Extras, NoDefinido
    }
}
