/*
 * Supplies the images of a gallery for one menu section and subsection. The constructor loads
 * every drawable up front through GalleryConfig.CargarImagenesAssets and keeps them in an array.
 * Count reports how many were loaded, and GetView wraps the drawable at a position in an
 * ImageView. A load failure is shown as a toast and leaves the count at zero, so the gallery shows
 * no images.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

using Java.IO;
using Java.Lang;
using Binary.InHotel.UI.Droid.Clases;
using Binary.InHotel.Core;
using Binary.InHotel.UI.Droid.Clases.Sistema;
using Binary.InHotel.UI.Droid.Clases.Datos;

namespace Binary.InHotel.UI.Droid.Adapters
{
    public class ImageGalleryAdapter : BaseAdapter
    {
        Context context;
        Clases.Tipos.Secciones seccion;
        int subseccion;

        Drawable[] thumbIds;
        /// <summary>
        /// Stays 0 when loading throws or returns null, and this is the count the gallery sees.
        /// </summary>
        int thumbIdsCount;
        ImageView imgView;

        public ImageGalleryAdapter(Context ctxt, SeccionMenu seccion, Clases.Tipos.Secciones sec, int subsec)
        {
            this.context = ctxt;
            this.seccion = sec;
            this.subseccion = subsec;
            try
            {
                System.GC.Collect();
                thumbIds = GalleryConfig.CargarImagenesAssets(context, sec, seccion, subseccion); 
                if (thumbIds != null)
                {
                    thumbIdsCount = thumbIds.Length;
                }
            }
            catch (System.Exception ex)
            {
                Toast.MakeText(context, ex.Message, ToastLength.Short).Show();
            }
        }

        public override int Count { get { return thumbIdsCount; } }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return 0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A new ImageView is created on every call and convertView is not reused, so each cell
            // gets its own view.
            imgView = new ImageView(context);
            try
            {
                if (position >= 0 && position <= thumbIds.Length)
                {
                    imgView.SetScaleType(ImageView.ScaleType.CenterCrop);
                    // Each image fills the gallery cell and is cropped to its center.
                    imgView.LayoutParameters = new Gallery.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    imgView.SetImageDrawable(thumbIds[position]);
                }
                else
                {
                    Toast.MakeText(context, Idioma.GetResourceString(context, Resource.String.app_error_indice_fuera_de_rango), ToastLength.Short).Show();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox msg = new MessageBox();
                msg.Show(context, ex.Message, Idioma.GetResourceString(context, Resource.String.app_error_titulo));
            }
            return imgView;
        }
    }
}
