using System.IO;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files
{
    /// <summary>
    /// File access goes through this interface so that callers do not depend on the disk directly.
    /// </summary>
    public interface IFileSystem
    {
        long GetFileLengthInBytes(string filePath);
        /// <summary>
        /// The caller receives the stream and is responsible for disposing it.
        /// </summary>
        Stream ReadFileBytes(string filePath);
    }
}
