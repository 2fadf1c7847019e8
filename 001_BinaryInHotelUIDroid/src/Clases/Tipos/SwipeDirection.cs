/*
 * Swipe direction: right to left, left to right, or no movement.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum SwipeDirection
    {
        DerechaIzquierda
        , IzquierdaDerecha
        , NoMover
    }
}
