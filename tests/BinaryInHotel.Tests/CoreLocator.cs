using System;
using System.IO;
using Binary.InHotel.Core.IoC;
using Binary.InHotel.Core.Services;

namespace BinaryInHotel.Tests
{
    /// <summary>
    /// The one service locator of the test process (ServiceLocator.Initialize runs once per
    /// process): the core's container with the platform's file system pointed at a fresh folder.
    /// </summary>
    public static class CoreLocator
    {
        private static readonly object bloqueo = new object();

        public static string Carpeta { get; } = Path.Combine(Path.GetTempPath(), "inhotel-tests-" + Guid.NewGuid().ToString("N"));

        public static ServiceLocator Get()
        {
            lock (bloqueo)
            {
                if (ServiceLocator.GetServiceLocator() == null)
                {
                    Directory.CreateDirectory(Carpeta);
                    ServiceLocator.Initialize(new TestContainer());
                }
                return ServiceLocator.GetServiceLocator();
            }
        }

        private class TestContainer : Container
        {
            protected override void BootStrap()
            {
                base.BootStrap();
                Register<IFileSystemService>(() => new CarpetaFileSystem());
                Register<IImageDownloadService>(() => new HttpImageDownload());
            }
        }

        private class HttpImageDownload : IImageDownloadService
        {
            public byte[] DownloadImage(Uri imageUri) => new System.Net.Http.HttpClient().GetByteArrayAsync(imageUri).Result;
        }

        private class CarpetaFileSystem : IFileSystemService
        {
            public bool FileExists(string filePath) => File.Exists(filePath);
            public bool DirectoryExists(string path) => Directory.Exists(path);
            public void CreateDirectory(string path) => Directory.CreateDirectory(path);
            public string GetCurrentDirectory() => Carpeta;
            public string CombinePath(string path1, string path2) => Path.Combine(path1, path2);
            public StreamReader GetStreamReader(string path) => new StreamReader(path);
            public StreamWriter GetStreamWriter(string path) => new StreamWriter(path);
            public void WriteFile(byte[] bytes, string path) => File.WriteAllBytes(path, bytes);
        }
    }
}
