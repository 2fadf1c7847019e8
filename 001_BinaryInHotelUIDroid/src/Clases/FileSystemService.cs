/*
 * Implements IFileSystemService by passing each call directly to System.IO, so shared code can
 * check, read and write files on the device.
 */
using System;
using System.IO;
using Binary.InHotel.Core.Services;

namespace Binary.InHotel.UI.Droid.Clases
{
	class FileSystemService : IFileSystemService
	{
		#region IFileSystemService implementation

		public bool FileExists (string filePath)
		{
			return File.Exists (filePath);
		}

		public bool DirectoryExists (string path)
		{
			return Directory.Exists (path);
		}

		public void CreateDirectory (string path)
		{
			Directory.CreateDirectory (path);
		}

        public string GetCurrentDirectory()
        {
            // Returns the Personal special folder, not the process working directory.
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

		public string CombinePath(string path1, string path2)
		{
			return Path.Combine (path1, path2);
		}

		public StreamReader GetStreamReader (string path)
		{
			return new StreamReader (path);
		}

		/// <summary>
		/// El path completo C:\xxx\xxx\archivo.xxx
		/// </summary>
		public StreamWriter GetStreamWriter (string path)
		{
			return new StreamWriter (path);
		}

		public void WriteFile (byte[] bytes, string path)
		{
			// FileMode.Create truncates an existing file, so the file ends up holding exactly
			// these bytes; the using block closes the stream even if Write throws.
			using (var fileStream = new FileStream(path, FileMode.Create))
			{
				fileStream.Write (bytes, 0, bytes.Length);
			}
		}

		#endregion
	}
}
