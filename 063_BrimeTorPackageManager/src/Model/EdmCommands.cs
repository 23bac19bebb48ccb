/*
 * Builds argument strings for the edm command-line tool, one method per operation. Environment
 * names and bundle paths are escaped and wrapped in double quotes, and every search or change
 * operation also points the tool at the YAML configuration file from InfraConfiguration. Returned
 * strings hold only arguments, with no executable name, and each one ends after the quoted
 * environment name or path.
 */
namespace BrimeTor.PackageManager.Model
{
    using System.Text.RegularExpressions;

    using BrimeTor.Common.CSharp.Utilities;

    public static class EdmCommands
    {
        public static string GetEnvironments => "environments list";

        public static string CreateEnvironment(string newEnvironment)
        {
            var pythonVersion = InfraConfiguration.PythonVersion;
            // The Python version comes from infrastructure configuration, so every new environment
            // gets the same version.
            return $"environments create \"{EscapeArgument(newEnvironment)}\" --version {pythonVersion}";
        }

        public static string CreateEnvironmentFromBundle(string newEnvironment, string bundlePath)
        {
            // The bundle file is given before the target environment name here.
            return $"env import -f \"{EscapeArgument(bundlePath)}\" \"{EscapeArgument(newEnvironment)}\"";
        }

        public static string RemoveEnvironment(string currentEnvironment)
        {
            return $"environments remove \"{EscapeArgument(currentEnvironment)}\" -y";
        }

        public static string GetInstalledPackages(string currentEnvironment)
        {
            // Lists installed packages without the config file, unlike the search and change
            // operations below.
            return $"-q list -e \"{EscapeArgument(currentEnvironment)}\"";
        }

        public static string GetAvailablePackages(string currentEnvironment)
        {
            var configPath = InfraConfiguration.EdmYamlConfigurationPath;
            return $"--config \"{configPath}\" -q search -e \"{EscapeArgument(currentEnvironment)}\" .";
        }

        public static string InstallPackage(string currentEnvironment)
        {
            var configPath = InfraConfiguration.EdmYamlConfigurationPath;
            return $"--config \"{configPath}\" -q install -e \"{EscapeArgument(currentEnvironment)}\"";
        }

        public static string InstallPackageYesToAll(string currentEnvironment)
        {
            var configPath = InfraConfiguration.EdmYamlConfigurationPath;
            // The YesToAll variants differ only by the -y flag placed before -e.
            return $"--config \"{configPath}\" -q install -y -e \"{EscapeArgument(currentEnvironment)}\"";
        }

        public static string UninstallPackage(string currentEnvironment)
        {
            var configPath = InfraConfiguration.EdmYamlConfigurationPath;
            return $"--config \"{configPath}\" -q remove -e \"{EscapeArgument(currentEnvironment)}\"";
        }

        public static string UninstallPackageYesToAll(string currentEnvironment)
        {
            var configPath = InfraConfiguration.EdmYamlConfigurationPath;
            return $"--config \"{configPath}\" -q remove -y -e \"{EscapeArgument(currentEnvironment)}\"";
        }

        public static string UpdatePackageToLatest(string currentEnvironment)
        {
            var configPath = InfraConfiguration.EdmYamlConfigurationPath;
            return $"--config \"{configPath}\" -q update --latest -e \"{EscapeArgument(currentEnvironment)}\"";
        }

        public static string UpdatePackageToLatestYesToAll(string currentEnvironment)
        {
            var configPath = InfraConfiguration.EdmYamlConfigurationPath;
            return $"--config \"{configPath}\" -q update --latest -y -e \"{EscapeArgument(currentEnvironment)}\"";
        }

        public static string UpdatePackageToSelected(string currentEnvironment)
        {
            var configPath = InfraConfiguration.EdmYamlConfigurationPath;
            // Produces exactly the same arguments as InstallPackage.
            return $"--config \"{configPath}\" -q install -e \"{EscapeArgument(currentEnvironment)}\"";
        }

        public static string UpdatePackageToSelectedYesToAll(string currentEnvironment)
        {
            var configPath = InfraConfiguration.EdmYamlConfigurationPath;
            return $"--config \"{configPath}\" -q install -y -e \"{EscapeArgument(currentEnvironment)}\"";
        }

        // Escapes a value so that it stays a single quoted command line argument
        private static string EscapeArgument(string value)
        {
            // Null and empty strings come back unchanged, so an empty name still shows up as a
            // pair of quotes.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Each quote gets a backslash, and any backslashes before it are doubled so they stay
            // literal: a"b becomes a\"b, and a\"b becomes a\\\"b.
            var escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so they do not escape the closing quote that
            // callers add: C:\dir\ becomes C:\dir\\.
            return Regex.Replace(escaped, @"(\\+)$", "$1$1");
        }
    }
}
