/*
 * Builds the Drawable arrays that feed a rotating image gallery, plus a single "about" picture and
 * the dot indicators that go with the gallery. Images come either from a given list of file paths
 * or from the local file paths stored with the hotel's home, information or dynamic section
 * records. Each gallery loader falls back to three images bundled as assets, read through
 * GetAssetImage, when it loaded nothing. MarcarPosicion takes the image count and the current
 * index to show one dot per image and light the current one, for up to five images. The section
 * loader and the about loader report exceptions as a short toast rather than throwing.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;


using System;
using Java.Util;

using Binary.InHotel.Core.Entidades;
using System.Linq;
using Binary.InHotel.Core.Azure;
using Binary.InHotel.UI.Droid.Clases.Tipos;
using Binary.InHotel.Core.Entidades.Localized;

using Binary.InHotel.Core.Services;
using Android.Content.Res;
using Binary.InHotel.UI.Droid.Clases.Datos;
using System.IO;
using Android.Util;

namespace Binary.InHotel.UI.Droid.Clases
{
    /// <summary>
    /// Cargar grupo de imagenes en una matriz para que la galeria las cargue en tiempo real y giratorio.
    /// </summary>
    public static class GalleryConfig
    {

        #region PHOTOS
        // Cargar imágenes  en un Drawable array procedente del archivo descargado.
        // Los datos están almacenados en una colección diseñada.
        public static Drawable[] CargarImagenesLocales(Android.Content.Context ctxt, string[] imgRutaLocal)
        {
            // Stays null unless at least one path is given, and null is the signal for the bundled
            // fallback below.
            Drawable[] photoArray = null;                         // Crear array de drawable

            // imgRutaLocal must not be null: Length on a null array throws, and this method
            // catches no exceptions.
            int numImages = imgRutaLocal.Length;                            // Número de imagenes
            if (numImages > 0)                              // Si hay imagenes que cargar...
            {
                photoArray = new Drawable[numImages];               // Array <= número de imágenes en la colección.
                int posArray = 0;
                // Every path fills its slot, so three paths give three images and a single path
                // one; the bundled images below are not used.
                for (int ii = 0; ii < numImages; ii++)
                {
                    // Cargar un objeto drawable sacado del fichero.
                    photoArray[posArray] = Android.Graphics.Drawables.Drawable.CreateFromPath(imgRutaLocal[ii].Trim());
                    // posArray advances in step with ii, so slot i always holds the image of path
                    // i. A path that cannot be decoded leaves its slot null and does not shorten
                    // the array.
                    posArray++;
                }
            }

            // Null here only when the path array is empty. For example, zero paths give the three
            // bundled asset images, while one path gives a one-element array.
            if (photoArray == null)
            {
                photoArray = new Drawable[3]
                {
                    GetAssetImage(ctxt, "imageHome1.jpg"),
                    GetAssetImage(ctxt, "imageHome2.jpg"),
                    GetAssetImage(ctxt, "imageHome3.jpg")
                };
            }


            return photoArray;
        }
        /// <summary>
        /// Cargar imágenes assets para la galería
        /// </summary>
        public static Drawable[] CargarImagenesAssets(Android.Content.Context ctxt, Tipos.Secciones tipoSeccion, SeccionMenu seccion, int ficha)
        {
            // Null until a section yields at least one image. Any case that finds nothing, and any
            // section type the switch does not list, leaves it null for the bundled fallback.
            Drawable[] photoArray = null;                         // Crear array de drawable

            try
            {
                // seccion and ficha are read only for Dinamica. Home and Informacion reload the
                // hotel record from the local database on every call.
                switch (tipoSeccion)
                {
                    case Tipos.Secciones.Home:
                        Binary.InHotel.Core.Entidades.Localized.Hotel home = Datos.DataBase.Hotel.InformacionHotel();
                        if (home != null)
                        {
                            if (home.InicioImagenes != null)
                            {
                                int numImages = home.InicioImagenes.Count;          // Número de imagenes
                                if (numImages > 0)                              // Si hay imagenes que cargar...
                                {
                                    photoArray = new Drawable[numImages];              // Array <= número de imágenes en la colección.

                                    // Slot ii holds image ii of the collection. Each path is the
                                    // stored local location, so the file must already be on the
                                    // device.
                                    for (int ii = 0; ii < numImages; ii++)             // El array y la colección de imagenes coinciden.
                                        photoArray[ii] = Android.Graphics.Drawables.Drawable.CreateFromPath(home.InicioImagenes[ii].Imagen.UbicacionLocal);
                                }

                            }
                        }
                        break;
                    case Tipos.Secciones.Informacion:
                        Binary.InHotel.Core.Entidades.Localized.Hotel info = Datos.DataBase.Hotel.InformacionHotel();
                        if (info != null)
                        {
                            if (info.InformacionImagenes != null)
                            {
                                int numImages = info.InformacionImagenes.Count;          // Número de imagenes
                                if (numImages > 0)                              // Si hay imagenes que cargar...
                                {
                                    photoArray = new Drawable[numImages];              // Array <= número de imágenes en la colección.

                                    for (int ii = 0; ii < numImages; ii++)     // El array y la colección de imagenes coinciden.
                                        photoArray[ii] = Android.Graphics.Drawables.Drawable.CreateFromPath(info.InformacionImagenes[ii].Imagen.UbicacionLocal);
                                }

                            }
                        }
                        break;

                    case Tipos.Secciones.Dinamica:
                        if (seccion != null)
                        {
                            if (seccion.Fichas != null)
                            {
                                // ficha is a zero-based index into Fichas. An index at or beyond
                                // Count throws inside the try, which shows the toast and then
                                // returns the bundled images.
                                if (seccion.Fichas.Count > 0)
                                {
                                    // Recuperar las imagenes de la ficha.
                                    var f = seccion.Fichas.ElementAt(ficha);
                                    if (f.Imagenes != null)
                                    {
                                        if (f.Imagenes.Count > 0)
                                        {
                                            // Sized to this card's own images: a card with 4
                                            // images gives a 4-slot array, however many cards the
                                            // section has.
                                            photoArray = new Drawable[f.Imagenes.Count];

                                            for (int i = 0; i < f.Imagenes.Count; i++)
                                            {
                                                string rut = f.Imagenes[i].Imagen.UbicacionLocal;
                                                photoArray[i] = Android.Graphics.Drawables.Drawable.CreateFromPath(rut);// Cargar un objeto drawable sacado del fichero.
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception text is shown as a short toast and execution continues to the
                // fallback, so callers get an array rather than this exception.
                Toast.MakeText(ctxt, ex.Message, ToastLength.Short).Show();
            }

            // Rellenar imagenes de defecto del apk
            if (photoArray == null)
            {
                // GetAssetImage is outside the try here, so a missing bundled asset throws to the
                // caller.
                photoArray = new Drawable[3]
                {
                    GetAssetImage(ctxt, "imageHome1.jpg"),
                    GetAssetImage(ctxt, "imageHome2.jpg"),
                    GetAssetImage(ctxt, "imageHome3.jpg")
                };
            }

            return photoArray;
        }
        #endregion PHOTOS

        /// <summary>
        /// Cargar una imagen local, para mostrarla en el apartado acerca de.
        /// </summary>
        /// <returns>Picture</returns>
        public static Drawable CargarImagenAcercaDe(Android.Content.Context ctxt)
        {
            // Starts as the first bundled image and is replaced by the first home image when one
            // exists. Every early return keeps the bundled image.
            Drawable photoArray = null;                         // Crear drawable

            try
            {
                // Loaded inside the try, so a missing asset shows a toast and the method returns
                // null.
                photoArray = GetAssetImage(ctxt, "imageHome1.jpg");

                Binary.InHotel.Core.Entidades.Localized.Hotel home = Datos.DataBase.Hotel.InformacionHotel();

                if (home == null)
                    return photoArray;
                if (home.InicioImagenes == null)
                    return photoArray;

                // Only element 0 is used, so three home images still give just the first one.
                if (home.InicioImagenes.Count > 0)
                    photoArray = Android.Graphics.Drawables.Drawable.CreateFromPath(home.InicioImagenes[0].Imagen.UbicacionLocal);
            }
            catch (Exception ex)
            {
                Toast.MakeText(ctxt, ex.Message, ToastLength.Short).Show();
            }

            return photoArray;
        }

        /// <summary>
        /// Marcar la posición actual de la galeria de imagenes.
        /// </summary>
        public static void MarcarPosicion(View view, int numImagenes, int posicion)
        {
            // The view passed in must contain all five indicator views. FindViewById returns null
            // for any that is missing, and the calls below then throw.
            ImageView v1 = view.FindViewById<ImageView>(Resource.Id.points1);
            ImageView v2 = view.FindViewById<ImageView>(Resource.Id.points2);
            ImageView v3 = view.FindViewById<ImageView>(Resource.Id.points3);
            ImageView v4 = view.FindViewById<ImageView>(Resource.Id.points4);
            ImageView v5 = view.FindViewById<ImageView>(Resource.Id.points5);

            // Every dot is reset to the inactive icon and hidden first, so marks from an earlier
            // call never linger.
            v1.SetImageResource(global::Android.Resource.Drawable.PresenceInvisible);
            v2.SetImageResource(global::Android.Resource.Drawable.PresenceInvisible);
            v3.SetImageResource(global::Android.Resource.Drawable.PresenceInvisible);
            v4.SetImageResource(global::Android.Resource.Drawable.PresenceInvisible);
            v5.SetImageResource(global::Android.Resource.Drawable.PresenceInvisible);

            v1.Visibility = ViewStates.Gone;
            v2.Visibility = ViewStates.Gone;
            v3.Visibility = ViewStates.Gone;
            v4.Visibility = ViewStates.Gone;
            v5.Visibility = ViewStates.Gone;

            // Mostrar circulos necesarios
            switch (numImagenes)
            {
                // Shows the first numImagenes dots. A count of 0 or above 5 matches no case and
                // leaves all five hidden, so 7 images show no dots at all.
                case 1:
                    v1.Visibility = ViewStates.Visible;
                    break;
                case 2:
                    v1.Visibility = ViewStates.Visible;
                    v2.Visibility = ViewStates.Visible;
                    break;
                case 3:
                    v1.Visibility = ViewStates.Visible;
                    v2.Visibility = ViewStates.Visible;
                    v3.Visibility = ViewStates.Visible;
                    break;
                case 4:
                    v1.Visibility = ViewStates.Visible;
                    v2.Visibility = ViewStates.Visible;
                    v3.Visibility = ViewStates.Visible;
                    v4.Visibility = ViewStates.Visible;
                    break;
                case 5:
                    v1.Visibility = ViewStates.Visible;
                    v2.Visibility = ViewStates.Visible;
                    v3.Visibility = ViewStates.Visible;
                    v4.Visibility = ViewStates.Visible;
                    v5.Visibility = ViewStates.Visible;
                    break;
            }


            // Lights the dot at the zero-based position: 3 images at position 2 light the third
            // dot. A position outside 0 to 4 lights none.
            switch (posicion)
            {
                case 0:
                    v1.SetImageResource(global::Android.Resource.Drawable.PresenceOnline);
                    break;
                case 1:
                    v2.SetImageResource(global::Android.Resource.Drawable.PresenceOnline);
                    break;
                case 2:
                    v3.SetImageResource(global::Android.Resource.Drawable.PresenceOnline);
                    break;
                case 3:
                    v4.SetImageResource(global::Android.Resource.Drawable.PresenceOnline);
                    break;
                case 4:
                    v5.SetImageResource(global::Android.Resource.Drawable.PresenceOnline);
                    break;
            }
        }


        /// <summary>
        /// Load an Asset image
        /// </summary>
        /// <param name="context">context</param>
        /// <param name="filename">filename of Asset image</param>
        /// <returns>Return image as Drawable</returns>
        public static Android.Graphics.Drawables.Drawable GetAssetImage(Android.Content.Context context, string filename)
        {
            // Stays null if the asset stream cannot be decoded, and the BitmapDrawable below then
            // wraps a null bitmap.
            Bitmap bmp = null;
            using (Android.Content.Res.AssetManager assetManager = context.Assets)
            {
                // Open takes a path relative to the assets folder and throws when the file is
                // absent. The using blocks close the stream once decoding is done.
                using (Stream istr = assetManager.Open(filename))
                {
                    bmp = BitmapFactory.DecodeStream(istr);
                }
            }

            // Passing the context's Resources lets the drawable size the bitmap for the display
            // density.
            return new BitmapDrawable(context.Resources, bmp);
        }
    }
}
