/*
 * Names the two coordinate axes: X and Y.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum Coordenadas
    {
        X
        , Y
    }
}
