/*
 * Reads the app's version code and version name from its package info. It also tells whether the
 * configured hotel identifier equals a fixed demo identifier.
 */
using Android.Content;
using Android.Content.PM;
using Binary.InHotel.UI.Droid.Clases.Configuracion;
using System;

namespace Binary.InHotel.UI.Droid.Clases.Sistema
{
    public static class VersionAplicacion
    {
        public static string Version(Context contxt)
        {
            var v = contxt.PackageManager.GetPackageInfo(contxt.PackageName, PackageInfoFlags.Configurations);

            return v.VersionCode.ToString();
        }
        public static string VersionName(Context contxt)
        {
            var v = contxt.PackageManager.GetPackageInfo(contxt.PackageName, PackageInfoFlags.Configurations);

            // Joins the name and the code: name 2.1 with code 15 gives 2.1.15.
            return v.VersionName + "." + Version(contxt);
        }

        public static bool EsModoDemo()
        {
            bool rspt = false;

            string hotelDemo = "HotelMallorcaDelux";
            // Both sides are trimmed, so surrounding spaces in the configured identifier do not
            // change the result. The comparison is case-sensitive.
            if (ServiceLocatorHelper.TraerServiceLocator().ConfigurationService.IdentificadorHotel.Trim() == hotelDemo.Trim())
                rspt = true;

            return rspt;
        }
    }
}
