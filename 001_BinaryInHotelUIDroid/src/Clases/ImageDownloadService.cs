/*
 * Implements IImageDownloadService by fetching the whole resource at a URI into memory and
 * returning its bytes.
 */
using Android;
using Android.Content;
using Android.OS;

using Binary.InHotel.Core.Services;
using System;
using System.Net;

namespace Binary.InHotel.UI.Droid.Clases
{
    /// <summary>
    /// Descargar una imagen pasando la Uri
    /// </summary>
    public class ImageDownloadService : IImageDownloadService
    {
        public byte[] DownloadImage(Uri imageUri)
        {
            if (imageUri == null)
            {
                throw new ArgumentNullException("imageUri", "imageUri is null.");
            }

            // A new WebClient is created and disposed on each call. DownloadData blocks the
            // calling thread until the download ends or throws.
            using (WebClient webClient = new WebClient())
            {
                return webClient.DownloadData(imageUri);
            }
        }
    }
}
