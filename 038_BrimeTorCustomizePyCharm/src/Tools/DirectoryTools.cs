/*
 * Creates a directory, including any missing parent folders, when it does not exist yet.
 */
using System.IO;

namespace BrimeTor.CustomizePyCharm.Tools
{
    public static class DirectoryTools
    {
        public static void EnsureDirectoryExists(string directory)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }
    }
}
