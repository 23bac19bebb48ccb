/*
 * Tells directories from files by their attribute; File.GetAttributes throws when the path does
 * not exist.
 */
namespace BrimeTor.TestsReporter.Tools
{
    using System.IO;

    public class DirectoryTools
    {
        public static bool IsDirectory(string path)
        {
            FileAttributes attr = File.GetAttributes(path);
            return (attr & FileAttributes.Directory) == FileAttributes.Directory;
        }
    }
}
