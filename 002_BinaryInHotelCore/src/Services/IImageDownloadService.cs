/*
 * Downloads the image at a Uri and returns its bytes synchronously.
 */
using System;

namespace Binary.InHotel.Core.Services
{
    public interface IImageDownloadService
    {
        byte[] DownloadImage(Uri imageUri);
    }
}
