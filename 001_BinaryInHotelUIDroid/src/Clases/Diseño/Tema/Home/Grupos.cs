/*
 * Colors for group headers in the Home layout. The background depends on the hotel's theme; text
 * and selection colors are fixed.
 */
using Android.Content;
using Android.Graphics;
using Binary.InHotel.Core.Entidades;
using Binary.InHotel.UI.Droid.Clases.Datos;

namespace Binary.InHotel.UI.Droid.Clases.Diseño.Tema.Home
{
    public static class Grupos
    {
        public static Color BackColor()
        {
            // Dark grey (16,16,16) is kept when the theme matches none listed. Azul also gives
            // this color.
            Color col = new Color(16, 16, 16);
            // Reads the theme from the hotel record on each call.
            var theme = DataBase.Hotel.InformacionHotel().Tema;
            if (theme == TemaAplicacion.Principal)
                col = new Color(0, 57, 123);
            else if (theme == TemaAplicacion.Azul)
                col = new Color(16, 16, 16);
            else if (theme == TemaAplicacion.Rojo)
                col = new Color(255, 82, 66);
            else if (theme == TemaAplicacion.Verde)
                col = new Color(0, 126, 144);
            else if (theme == TemaAplicacion.Naranja)
                col = new Color(0, 136, 88);

            return col;
        }

        public static Color ForeColor()
        {
            // White text on the themed background.
            return new Color(255, 255, 255);
        }

        public static Color SelectedBackColor()
        {
            // Selected groups use light grey with black text.
            return new Color(229, 229, 229);
        }

        public static Color SelectedForeColor()
        {
            return new Color(0, 0, 0);
        }
    }
}
