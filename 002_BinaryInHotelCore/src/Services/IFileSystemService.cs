/*
 * Puts file system access behind an interface: existence checks, directory creation, the current
 * directory, path combining, stream readers and writers, and writing bytes.
 */
using System.IO;

namespace Binary.InHotel.Core.Services
{
    public interface IFileSystemService
    {
        bool FileExists(string filePath);
        bool DirectoryExists(string path);
        void CreateDirectory(string path);
        string GetCurrentDirectory();
        string CombinePath(string path1, string path2);
        StreamReader GetStreamReader(string path);
        StreamWriter GetStreamWriter(string path);
        void WriteFile(byte[] bytes, string path);
    }
}
