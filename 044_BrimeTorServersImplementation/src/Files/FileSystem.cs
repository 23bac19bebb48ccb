using System;
using System.Collections.Generic;
using System.IO;
using BrimeTor.Common.CSharp;

using static System.IO.File;

namespace BrimeTor.Servers.Implementation.Files
{
    /// <summary>
    /// Implements functionality of file system.
    /// </summary>
    public class FileSystem : IFileSystem
    {
        /// <summary>
        /// Gets a file length.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>File length.</returns>
        public long GetFileLengthInBytes(string filePath)
        {
            // Throws if the file does not exist.
            return new FileInfo(filePath).Length;
        }

        /// <summary>
        /// Reads the file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>A read-only stream of the file.</returns>
        public Stream ReadFileBytes(string filePath)
        {
            // Caller owns the stream and must dispose it to release the file handle.
            return new FileStream(filePath, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// Gets the file creation time.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>The file creation time.</returns>
        public DateTime GetFileCreationTime(string filePath)
        {
            return GetCreationTime(filePath);
        }

        /// <summary>
        /// Tries to delete a file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>
        /// True if the file was deleted. False if the file is used by another process.
        /// </returns>
        public bool TryDeleteFile(string filePath)
        {
            // Only IOException is caught, for a locked file; missing permissions or an invalid
            // path still throw.
            try
            {
                // Deleting a file that does not exist throws nothing and still reports true.
                Delete(filePath);
                return true;
            }
            catch (IOException)
            {
                BrimeTor.Common.CSharp.Logging.Loggers[LogDomain.Tem].LogEvent($"File ('{filePath}') was supposed to be deleted but it is locked.", LogEntrySeverity.Warning);
            }

            return false;
        }

        /// <summary>
        /// Creates the directory.
        /// </summary>
        /// <param name="directoryPath">The directory path.</param>
        public void CreateDirectory(string directoryPath)
        {
            // Creating a directory that already exists does nothing.
            Directory.CreateDirectory(directoryPath);
        }

        /// <summary>
        /// Gets the files.
        /// </summary>
        /// <param name="directoryPath">The directory path.</param>
        /// <param name="searchPattern">The search pattern.</param>
        /// <returns>The files.</returns>
        public IEnumerable<string> GetFiles(string directoryPath, string searchPattern)
        {
            // Returns full paths and loads them all at once, not lazily.
            return Directory.GetFiles(directoryPath, searchPattern);
        }
    }
}
