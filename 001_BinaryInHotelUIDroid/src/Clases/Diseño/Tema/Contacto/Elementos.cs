using Android.Graphics;

namespace Binary.InHotel.UI.Droid.Clases.Diseño.Tema.Contacto
{
    /// <summary>
    /// Follows the hotel theme, with the colour of the home menu's groups.
    /// </summary>
    public static class Elementos
    {
        public static Color BackColor()
        {
            return Home.Grupos.BackColor();
        }
    }
}
