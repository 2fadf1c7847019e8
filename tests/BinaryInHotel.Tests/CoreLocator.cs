using System;
using System.IO;
using Binary.InHotel.Core.Services;
using Binary.InHotel.UI.Droid.Clases;

namespace BinaryInHotel.Tests
{
    /// <summary>
    /// The one service locator of the test process (ServiceLocator.Initialize runs once per
    /// process), built as the app builds it, with a fresh folder as the app's personal folder
    /// (Environment.SpecialFolder.Personal, read from XDG_DOCUMENTS_DIR).
    /// </summary>
    public static class CoreLocator
    {
        private static readonly object bloqueo = new object();

        public static ServiceLocator Get()
        {
            lock (bloqueo)
            {
                if (ServiceLocator.GetServiceLocator() == null)
                {
                    string carpeta = Path.Combine(Path.GetTempPath(), "inhotel-tests-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(carpeta);
                    Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", carpeta);
                    Directory.SetCurrentDirectory(carpeta);
                    ServiceLocatorHelper.Initialize();
                }
                return ServiceLocator.GetServiceLocator();
            }
        }
    }
}
