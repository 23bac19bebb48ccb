/*
 * Deletes a file and returns false instead of throwing on failure; File.Delete does not throw for
 * a missing file, so that case returns true.
 */
using System.IO;

namespace BrimeTor.DarCreator.Tools
{
    public static class FileTools
    {
        public static bool DeleteFileSafe(string pathFile)
        {
            try
            {
                File.Delete(pathFile);
                return true;
            }
            catch
            {
            }

            return false;
        }
    }
}
