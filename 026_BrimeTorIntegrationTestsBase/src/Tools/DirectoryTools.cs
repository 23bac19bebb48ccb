using System.IO;

namespace BrimeTor.IntegrationTests.Base.Tools
{
    public static class DirectoryTools
    {
        public static bool IsDirectory(string path)
        {
            return Directory.Exists(path);
        }

        public static void EnsureDirectoryExists(string directoryPath)
        {
            Directory.CreateDirectory(directoryPath);
        }

        public static void EnsureDirectoryExistsForFile(string filePath)
        {
            EnsureDirectoryExists(Path.GetDirectoryName(Path.GetFullPath(filePath)));
        }
    }
}
