using Android.Graphics;

namespace Binary.InHotel.UI.Droid.Clases.Diseño.Tema.Fichas
{
    /// <summary>
    /// Follows the hotel theme, with the colour of the home menu's groups.
    /// </summary>
    public static class Grupos
    {
        public static Color BorderColor()
        {
            return Home.Grupos.BackColor();
        }
    }
}
