/*
 * Declares a file system abstraction for querying, reading, deleting and listing files and for
 * creating directories. Deletion returns a bool telling whether it succeeded, and listing filters
 * by a search pattern.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BrimeTor.Servers.Implementation.Files
{
    public interface IFileSystem
    {
        long GetFileLengthInBytes(string filePath);
        Stream ReadFileBytes(string filePath);
        DateTime GetFileCreationTime(string filePath);
        bool TryDeleteFile(string filePath);
        void CreateDirectory(string directoryPath);
        IEnumerable<string> GetFiles(string directoryPath, string searchPattern);
    }
}
