/*
 * Fixed colors for side-menu groups: white background, and grey (241) when selected.
 */
using Android.Content;
using Android.Graphics;

namespace Binary.InHotel.UI.Droid.Clases.Diseño.Tema.MenuLateral
{
    public static class Grupos
    {
        public static Color BackColor()
        {
            return new Color(255, 255, 255);
        }

        public static Color SelectedBackColor()
        {
            return new Color(241, 241, 241);
        }
    }
}
