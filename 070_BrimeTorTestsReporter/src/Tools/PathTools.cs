/*
 * Path helpers: HasDirectorySpecified looks only for backslashes, and CleanUpPath strips every
 * trailing slash or backslash while leaving null as null.
 */
namespace BrimeTor.TestsReporter.Tools
{
    public static class PathTools
    {
        public static bool HasDirectorySpecified(string path)
        {
            return path.Contains("\\");
        }

        public static void CleanUpPath(ref string path)
        {
            path = path?.TrimEnd("\\/".ToCharArray());
        }
    }

}
