/*
 * Small directory helpers that create a folder, or a file's parent folder, on demand and list
 * files by extension or subfolders. The Safe variants return an empty array when access is denied.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BrimeTor.Runner.Tools
{
    public static class DirectoryTools
    {
        public static void EnsureDirectoryExists(string directory)
        {
            if (!Directory.Exists(directory))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(directory);
            }
        }

        public static void EnsureDirectoryExistsForFile(string filePath)
        {
            EnsureDirectoryExists(Path.GetDirectoryName(filePath));
        }

        public static IEnumerable<string> GetFiles(string directory, IEnumerable<string> extensions)
        {
            // Extensions are matched as case-insensitive suffixes of the full path, e.g. ".py"
            // matches "Run.PY"; only the top folder is searched.
            return Directory.EnumerateFiles(directory, "*.*").Where(file => extensions.Any(extension => file.EndsWith(extension, System.StringComparison.OrdinalIgnoreCase)));
        }

        public static IEnumerable<string> GetFilesSafe(string directory, IEnumerable<string> extensions)
        {
            try
            {
                return GetFiles(directory, extensions);
            }
            catch (System.UnauthorizedAccessException)
            {
                // Only UnauthorizedAccessException is turned into an empty result; other exception
                // types are not caught here.
                return new string[0];
            }
        }

        public static string[] GetDirectoriesSafe(string directory)
        {
            try
            {
                return Directory.GetDirectories(directory);
            }
            catch (System.UnauthorizedAccessException)
            {
                return new string[0];
            }
        }
    }
}
