/*
 * Builds pip install arguments for the given paths, which are inserted unchanged.
 */
namespace BrimeTor.PackageManager.Model
{
    public static class PipCommands
    {
        public static string UpdateBrimeTorPackages(string packagesPaths)
        {
            return $"-m pip install {packagesPaths}";
        }
    }
}
