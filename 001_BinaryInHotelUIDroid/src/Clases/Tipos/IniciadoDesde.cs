/*
 * What started a screen: the side menu, a fragment or an activity.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum IniciadoDesde
    {
        MenuLateral,
        Fragment,
        Activity
    }
}
