/*
 * Creates a directory, or the parent directory of a file path, when it does not already exist.
 */
using System.IO;

namespace BrimeTor.PackageManager.Tools
{
    public static class DirectoryTools
    {
        public static void EnsureDirectoryExists(string directory)
        {
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);
        }

        public static void EnsureDirectoryExistsForFile(string filePath)
        {
            EnsureDirectoryExists(Path.GetDirectoryName(filePath));
        }
    }
}
