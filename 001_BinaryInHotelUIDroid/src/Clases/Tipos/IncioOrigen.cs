/*
 * Where a screen was opened from; MainActivity passes MenuSuperior for action bar shortcuts.
 */
namespace Binary.InHotel.UI.Droid.Clases.Tipos
{
    public enum IncioOrigen
    {
        Home
        , MenuSuperior
        , MenuLateral 
    }
}
