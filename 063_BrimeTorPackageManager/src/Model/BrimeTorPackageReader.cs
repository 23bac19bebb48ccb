/*
 * Builds a Package for the client library installed in one named environment, holding its
 * installed version and, when it differs, the released one. ReadBrimeTorPackage finds the library
 * directory under that environment's Lib\site-packages and reads the installed version from the
 * build_information.py inside it. It reads the released version from the file name of a wheel in
 * InfraConfiguration.PythonPackagesDirectory. The two version strings are compared as plain text,
 * which decides whether one or two PackageVersion entries are added and which of them is marked
 * most recent.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using BrimeTor.Common.CSharp.Utilities;

namespace BrimeTor.PackageManager.Model
{
    public class BrimeTorPackageReader
    {
        /// <summary>
        /// Name given to the returned Package, whatever the matched directory is called.
        /// </summary>
        private const string PackageName = "brimetor__client";
        /// <summary>
        /// The trailing hyphen makes the wheel search pattern match only files whose name continues
        /// with a hyphen after the client name.
        /// </summary>
        private static readonly string pythonClientPackagePrefix = InfraConfiguration.PythonClientPackageName + "-";
        /// <summary>
        /// Captures the quoted value after INFO_VERSIONSHORT =, with optional spaces, e.g. the line
        /// INFO_VERSIONSHORT = "2.3.1" gives group 1 "2.3.1".
        /// </summary>
        private readonly Regex versionRegex = new Regex("INFO_VERSIONSHORT\\s*=\\s*\"([\\w\\d.]+)\"");

        private static string GetEnvironmentDirectory(string environment)
        {
            // For environment "py3" this gives <EnvironmentsDirectory>\py3\Lib\site-packages.
            return Path.Combine(InfraConfiguration.EnvironmentsDirectory, environment, "Lib", "site-packages");
        }

        private static string GetBuildInformationPath(string packageDirectory)
        {
            return Path.Combine(packageDirectory, "build_information.py");
        }

        public Package ReadBrimeTorPackage(string environment)
        {
            var package = new Package(PackageName, null, isBrimeTorPackage: true);
            var packageDirectory = GetInstalledClientPackagePath(GetEnvironmentDirectory(environment));
            // No matching library directory means the environment has no client, so null is
            // returned.
            if (packageDirectory == null)
                return null;
            var version = ReadPackageVersion(packageDirectory);
            // Exceptions from reading the wheel name propagate to the caller.
            var latestReleasedVersion = ReadClientVersionFromInstallDirectory(InfraConfiguration.PythonPackagesDirectory);

            // Example: installed "2.3.1" with wheel "2.4.0" gives two entries, 2.4.0 first as not
            // installed and most recent, then 2.3.1 as installed; equal strings give one
            // installed, most recent entry.
            if (latestReleasedVersion != null && latestReleasedVersion != version)
                package.Versions.Add(new PackageVersion(package, latestReleasedVersion, isInstalled: false, isMostRecent: true));

            package.Versions.Add(new PackageVersion(package, version, isInstalled: true, isMostRecent: version == latestReleasedVersion));
            return package;
        }

        private string ReadPackageVersion(string packageDirectory)
        {
            var pathToBuild_Information = GetBuildInformationPath(packageDirectory);
            if (File.Exists(pathToBuild_Information))
            {
                // The regex is not anchored, so the first match is found even when the text stays
                // in one piece because its line endings differ from Environment.NewLine.
                var versionLines = File.ReadAllText(pathToBuild_Information).Split(new []{Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);

                foreach (var versionLine in versionLines)
                {
                    var matches = versionRegex.Matches(versionLine);
                    if (matches.Count > 0)
                        return matches[0].Groups[1].Value;
                }
            }

            // Reached when the file is absent or no line matches.
            return null;
        }

        private static string ReadClientVersionFromInstallDirectory(string directory)
        {
            var packageFile = Directory.GetFiles(directory, pythonClientPackagePrefix + "*.whl").FirstOrDefault();
            if (packageFile == null)
                return null;
            var packageName = Path.GetFileName(packageFile);
            // A file named <name>-2.4.0-py3-none-any.whl, with no hyphen in <name>, gives
            // tokens[1] = "2.4.0".
            var tokens = packageName.Split('-');

            if (tokens.Length == 1) //invalid package name
                throw new IndexOutOfRangeException("Invalid package name");

            var stringVersion = tokens[1];

            try
            {
                // Version needs two to four numeric parts: "2" throws ArgumentException, rewrapped
                // below, while "2.4rc1" throws FormatException, which passes through unwrapped.
                var version = new Version(stringVersion);
                return version.ToString();
            }
            catch (ArgumentException ex)
            {
                throw new ArgumentException("Invalid version format. ", ex);
            }
        }

        private static string GetInstalledClientPackagePath(string environment)
        {
            // The parameter holds the site-packages path; GetDirectories throws if it does not
            // exist, and dist-info or tests directories matching the pattern are skipped.
            return Directory.GetDirectories(environment, "brimetor*microscope*client*")
                .FirstOrDefault(path => !Path.GetFileName(path).Contains("dist-info") && !Path.GetFileName(path).Contains("tests"));
        }

    }
}
