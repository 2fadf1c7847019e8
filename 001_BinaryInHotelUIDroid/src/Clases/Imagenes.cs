/*
 * Computes a bitmap's average color, channel by channel, as its predominant color. A null bitmap
 * yields transparent.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;


namespace Binary.InHotel.UI.Droid.Clases
{
    static public class Imagenes
    {

        #region COLORS
        public static global::Android.Graphics.Color ColorPredominante(Bitmap bitmap)
        {
            if (bitmap == null)
                return global::Android.Graphics.Color.Transparent;

            long redBucket = 0, greenBucket = 0, blueBucket = 0, alphaBucket = 0;
            bool hasAlpha = bitmap.HasAlpha;
            // pixelCount is the divisor for every channel average. The pixel array holds the whole
            // bitmap at once, row by row, with a stride of Width.
            int pixelCount = bitmap.Width * bitmap.Height;
            int[] pixels = new int[pixelCount];

            bitmap.GetPixels(pixels, 0, bitmap.Width, 0, 0, bitmap.Width, bitmap.Height);

            for (int y = 0, h = bitmap.Height; y < h; y++)
                for (int x = 0, w = bitmap.Width; x < w; x++)
                {
                    int color = pixels[x + y * w]; // Color is in ARGB format
                    // Sums are long, so no channel sum overflows, whatever the bitmap's size. A
                    // zero-size bitmap divides by zero below.
                    redBucket += (color >> 16) & 0xFF; // Color.red
                    greenBucket += (color >> 8) & 0xFF; // Color.greed
                    blueBucket += (color & 0xFF); // Color.blue

                    if (hasAlpha)
                        alphaBucket += (color >> 24) & 0xFF; // Color.alpha
                }

            // Each channel is the integer mean. For example, one opaque red pixel 0xFFFF0000 and
            // one opaque blue pixel 0xFF0000FF give red 255/2 = 127, green 0 and blue 127. A
            // bitmap without alpha is forced opaque at 255.
            return global::Android.Graphics.Color.Argb(
                hasAlpha ? (int)(alphaBucket / pixelCount) : 255,
                (int)(redBucket / pixelCount),
                (int)(greenBucket / pixelCount),
                (int)(blueBucket / pixelCount));
        }
        #endregion COLORS
    }
}
