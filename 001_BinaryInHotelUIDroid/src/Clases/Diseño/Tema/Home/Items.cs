/*
 * Fixed colors for Home items: white background, and light grey (229) when selected.
 */
using Android.Graphics;

namespace Binary.InHotel.UI.Droid.Clases.Diseño.Tema.Home
{
    public static class Items
    {
        public static Color BackColor()
        {
            return new Color(255, 255, 255);
        }

        public static Color SelectedBackColor()
        {
            return new Color(229, 229, 229);
        }
    }
}
