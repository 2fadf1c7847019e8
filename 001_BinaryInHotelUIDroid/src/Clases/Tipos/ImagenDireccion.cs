/*
 * Two image directions: Derecha (right) and Izquierda (left).
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum ImagenDireccion
    {
        Derecha
        , Izquierda
    }
}
