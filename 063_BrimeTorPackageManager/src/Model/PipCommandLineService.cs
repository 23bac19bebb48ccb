/*
 * Installs every wheel file from the configured Python packages directory into an environment. It
 * runs that environment's python.exe with pip, waits for it to finish and then passes the process
 * to the error handling.
 */
namespace BrimeTor.PackageManager.Model
{
    using System.IO;
    using System.Linq;
    using BrimeTor.Common.CSharp.Utilities;

    public class PipCommandLineService
    {
        private readonly CommandLineService commandLineService = new CommandLineService();

        public void InstallBrimeTorPackages(string environment)
        {
            var pythonPath = GetPythonPath(environment);
            var brimeTorPackagesPaths = GetBrimeTorPackagesPaths();
            var process = commandLineService.CreateProcess(pythonPath, PipCommands.UpdateBrimeTorPackages(brimeTorPackagesPaths), false);
            process.Start();
            process.WaitForExit();
            commandLineService.HandleProcessErrors(process, null);
        }

        private string GetPythonPath(string environment)
        {
            // Points at python.exe directly inside the environment's folder under
            // EnvironmentsDirectory.
            return Path.Combine(InfraConfiguration.EnvironmentsDirectory, environment, "python.exe");
        }

        private string GetBrimeTorPackagesPaths()
        {
            var packages = Directory.GetFiles(InfraConfiguration.PythonPackagesDirectory, "*.whl");
            // Each path is quoted so spaces survive, then the paths are joined with single spaces.
            return string.Join(" ", packages.Select(path => $"\"{path}\""));
        }
    }
}
