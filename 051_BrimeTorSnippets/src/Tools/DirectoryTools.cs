/*
 * Creates a directory, or the folder that will hold a given file, only when it is missing.
 * Options.Save uses the file form before writing.
 */
using System.IO;

namespace BrimeTor.Snippets.Tools
{
    static class DirectoryTools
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
