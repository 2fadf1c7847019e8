/*
 * Layout variants for section lists; MainActivity uses MenuLateral for the drawer.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum SeccionesDiseño
    {
        MenuLateral, Secciones, Subsecciones
        , Home, HomeSelected
    }
}
