/*
 * Thin System.IO wrapper behind IFileSystem, giving a file's length and a read-only stream that
 * the caller must dispose.
 */
using System.IO;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files
{
    public class FileSystem : IFileSystem
    {
        public long GetFileLengthInBytes(string filePath)
        {
            return new FileInfo(filePath).Length;
        }

        public Stream ReadFileBytes(string filePath)
        {
            return new FileStream(filePath, FileMode.Open, FileAccess.Read);
        }
    }
}
