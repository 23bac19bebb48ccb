/*
 * One version of a package, holding a back-reference to its owning Package and the nullable
 * installed and most-recent flags that Package reads to derive its own state.
 */
namespace BrimeTor.PackageManager.Model
{
    public class PackageVersion
    {
        public string VersionNumber { get; set; }

        public bool? IsInstalled { get; set; }

        public bool? IsMostRecent { get; set; }

        public Package Package { get; set; }

        public PackageVersion()
        {
        }

        public PackageVersion(Package package, string versionNumber, bool? isInstalled, bool? isMostRecent)
        {
            Package = package;
            VersionNumber = versionNumber;
            IsInstalled = isInstalled;
            IsMostRecent = isMostRecent;
        }
    }
}
