/*
 * Builds one Package at a time: CreatePackage starts it, AddVersion appends versions to it, and
 * FinishPackage marks the newest one. Clear drops the current package so PackageExists reports
 * false.
 */
namespace BrimeTor.PackageManager.Model
{
    using System.Linq;

    public class PackageBuilder
    {
        private Package Package { get; set; }

        public bool PackageExists => Package != null;

        public Package FinishPackage()
        {
            if (Package != null)
            {
                if (Package.Versions.Count == 1)
                {
                    Package.Versions[0].IsMostRecent = true;
                }
                else if (Package.Versions.Count > 1)
                {
                    // Reversing in place puts the last added version first, so adding 1.0, 1.1,
                    // 2.0 yields 2.0, 1.1, 1.0 with 2.0 marked most recent.
                    Package.Versions.Reverse();
                    Package.Versions.First().IsMostRecent = true;
                }
            }

            return Package;
        }

        public PackageBuilder CreatePackage(string name, LicenseType? licenseType)
        {
            Package = new Package(name, licenseType);
            return this;
        }

        public void Clear() => Package = null;

        public PackageBuilder AddVersion(string versionNumber, bool? isInstalled = false, bool? isMostRecetnt = false)
        {
            Package.Versions.Add(new PackageVersion(Package, versionNumber, isInstalled, isMostRecetnt));
            return this;
        }
    }
}
