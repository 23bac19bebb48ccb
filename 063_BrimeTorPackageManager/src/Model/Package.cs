/*
 * Models a package with its versions and derives its installed and most-recent state from their
 * flags.
 */
namespace BrimeTor.PackageManager.Model
{
    using System.Collections.Generic;
    using System.Linq;

    public class Package
    {
        public string Name { get; set; }

        public List<PackageVersion> Versions { get; }

        public LicenseType? LicenseType { get; set; }

        public bool IsBrimeTorPackage { get; }

        public Package() => Versions = new List<PackageVersion>();

        public Package(string name, LicenseType? licenseType, bool canUninstall = true, bool isBrimeTorPackage = false) : this()
        {
            this.LicenseType = licenseType;
            Name = name;
            CanUninstall = canUninstall;
            IsBrimeTorPackage = isBrimeTorPackage;
        }

        /// <summary>
        /// A version whose IsInstalled is null counts as not installed.
        /// </summary>
        public bool IsInstalled => Versions.Any(version => version.IsInstalled == true);

        public bool CanUninstall { get; }

        public bool? IsMostRecent
        {
            get
            {
                if (Versions == null)
                {
                    return null;
                }

                // True as soon as one version is both installed and most recent.
                if (Versions.Any(version => version.IsMostRecent == true && version.IsInstalled == true))
                {
                    return true;
                }

                // Otherwise null when no version has a most-recent flag, which includes an empty
                // list, else false; for example, 1.0 installed and 2.0 most recent give false.
                return Versions.TrueForAll(version => version.IsMostRecent == null)
                    ? (bool?)null
                    : false;
            }
        }

        /// <summary>
        /// Both lookups return null when no version carries the flag.
        /// </summary>
        public PackageVersion InstalledPackageVersion =>
            Versions.FirstOrDefault(version => version.IsInstalled == true);

        public PackageVersion MostRecentPackageVersion =>
            Versions.FirstOrDefault(version => version.IsMostRecent == true);
    }
}
