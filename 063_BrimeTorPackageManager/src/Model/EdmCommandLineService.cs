/*
 * Runs the command-line tool at InfraConfiguration.EdmToolPath as child processes and turns its
 * text output into environment names and Package objects. While package listings stream in, one
 * handler attached to both stdout and stderr receives each line and passes it to
 * ParsePackagesOutputLine. That method uses the shared PackageBuilder: an unindented line opens a
 * package and indented lines add versions to it. Every change to the caller-owned observable
 * collections and to CommandOutput goes through InvokeOnUiThread. Each run of the streaming
 * overload clears CurrentCommandOutput and currentCommandOutputPlain, so a command's captured
 * output lasts only until the next command starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections.ObjectModel;
using BrimeTor.Common.CSharp.Utilities;

namespace BrimeTor.PackageManager.Model
{
    public class EdmCommandLineService
    {
        /// <summary>
        /// Holds the package being parsed across output lines; LoadPackages and RefreshPackages
        /// clear it first and finish it after the available listing so the last package is not
        /// lost.
        /// </summary>
        private readonly PackageBuilder packageBuilder;
        private readonly CommandLineService commandLineService;

        /// <summary>
        /// Caller-owned collections bound to the view; this service clears and refills them but
        /// never replaces them.
        /// </summary>
        private readonly ObservableCollection<Package> availablePackages;
        private readonly ObservableCollection<Package> installedPackages;

        /// <summary>
        /// Staging lists for RefreshPackages, created only by LoadPackages, so LoadPackages must
        /// run before RefreshPackages.
        /// </summary>
        private ObservableCollection<Package> temporaryInstalledPackages;
        private ObservableCollection<Package> temporaryAvailablePackages;

        /// <summary>
        /// Text of the lines DataReceivedHandler captured for the latest command, one per line.
        /// </summary>
        public string CurrentCommandOutputPlain => currentCommandOutputPlain.ToString();
        /// <summary>
        /// Running log of all commands, changed on the UI context and trimmed by WriteLine to about
        /// a thousand lines.
        /// </summary>
        public ObservableCollection<string> CommandOutput { get; } = new ObservableCollection<string>();
        /// <summary>
        /// Lines of the latest command only; the install, update and uninstall methods return this
        /// same list object, which the next command clears.
        /// </summary>
        public List<string> CurrentCommandOutput { get; } = new List<string>();

        /// <summary>
        /// Starts with room for 4096 characters and grows as needed.
        /// </summary>
        private readonly StringBuilder currentCommandOutputPlain = new StringBuilder(1024 * 4);
        /// <summary>
        /// The context of the thread that made the service (the UI thread in the program), on which the bound
        /// collections are changed; without one, as in tests, they are changed on the calling thread.
        /// </summary>
        private readonly SynchronizationContext uiContext = SynchronizationContext.Current;
        /// <summary>
        /// Bundle file that CreateInitializedEnvironment creates the new environment from.
        /// </summary>
        private readonly string newEnvironmentBundlePath = Path.Combine(InfraConfiguration.EnvironmentBundlesDirectory, "new_environment.bundle");
        /// <summary>
        /// An environment row begins with three spaces, and its columns are split on two spaces, so
        /// single spaces inside a column stay in one token.
        /// </summary>
        private const string EnvironmentLinePrefix = "   ";
        private const string EnvironmentSeparator = "  ";
        /// <summary>
        /// Token indexes in an environment row: the name is the first token and the path the sixth.
        /// </summary>
        private const int EnvironmentNamePosition = 0;
        private const int EnvironmentPathPosition = 5;
        /// <summary>
        /// Removed from the license column before it is matched to a LicenseType name.
        /// </summary>
        private const string RepositoryNamePrefix = "enthought/";

        public EdmCommandLineService(ObservableCollection<Package> installedPackages, ObservableCollection<Package> availablePackages)
        {
            packageBuilder = new PackageBuilder();
            commandLineService = new CommandLineService();
            this.installedPackages = installedPackages;
            this.availablePackages = availablePackages;
        }

        /// <summary>
        /// The method is lazy: the tool runs only when enumeration starts, and again on each new
        /// enumeration. Example row "   py3  a  b  c  d  C:\envs\py3" splits into six tokens and
        /// yields "py3" if that path exists.
        /// </summary>
        public IEnumerable<string> LoadEnvironments()
        {
            var output = ExecuteEdmCommand(EdmCommands.GetEnvironments);
            var lines = output.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var line in lines)
            {
                if (!line.StartsWith(EnvironmentLinePrefix)) continue;
                var tokens = line.TrimStart().Split(new[] { EnvironmentSeparator }, StringSplitOptions.RemoveEmptyEntries);
                // Rows with fewer than six columns, or whose path is not an existing directory,
                // are skipped.
                if (tokens.Length <= EnvironmentPathPosition || !Directory.Exists(tokens[EnvironmentPathPosition])) continue;
                var environmentToken = tokens[EnvironmentNamePosition];
                yield return environmentToken;
            }
        }

        public void CreateEnvironment(string newEnvironmentName)
        {
            // Output is streamed into the log, and a non-zero exit throws
            // InvalidOperationException carrying the captured text.
            ExecuteEdmCommand(EdmCommands.CreateEnvironment(newEnvironmentName), DataReceivedHandler, null, true);
        }

        public void CreateInitializedEnvironment(string newEnvironmentName)
        {
            ExecuteEdmCommand(EdmCommands.CreateEnvironmentFromBundle(newEnvironmentName, newEnvironmentBundlePath), DataReceivedHandler, null, true);
        }

        public void RemoveEnvironment(string environment)
        {
            // The buffered overload also throws on a non-zero exit, but this command's output
            // reaches neither log.
            ExecuteEdmCommand(EdmCommands.RemoveEnvironment(environment));
        }

        /// <summary>
        /// Clears everything, parses the available listing live into the bound lists, then adds
        /// from the installed listing only the packages not yet present.
        /// </summary>
        public void LoadPackages(string environment)
        {
            packageBuilder.Clear();

            temporaryInstalledPackages = new ObservableCollection<Package>();
            temporaryAvailablePackages = new ObservableCollection<Package>();
            InvokeOnUiThread(installedPackages.Clear);
            InvokeOnUiThread(availablePackages.Clear);

            ExecuteEdmCommand(EdmCommands.GetAvailablePackages(environment), LoadPackagesHandler);
            // The listing has no unindented line after the last package to close it, so it is
            // finished here; AddPackage ignores a null.
            AddPackage(packageBuilder.FinishPackage(), installedPackages, availablePackages);

            ExecuteEdmCommand(EdmCommands.GetInstalledPackages(environment), (sender, e) =>
            {
                string line = e.Data;
                WriteLine(line ?? "");
                if (string.IsNullOrWhiteSpace(line) || line.StartsWith("#"))
                    return;
                // Each non-comment row needs at least three whitespace-separated tokens read as
                // name, version, license, e.g. "pkg 1.2 repo/x" gives CreatePackage("pkg",
                // "repo/x", "1.2", true, null).
                var tokens = line.Split((string[])null, StringSplitOptions.RemoveEmptyEntries);
                // Names already added from the available listing are skipped, so each package
                // appears once.
                if (installedPackages.All(iP => iP.Name != tokens[0]))
                {
                    CreatePackage(tokens[0], tokens[2], tokens[1], true, null);
                    InvokeOnUiThread(() => installedPackages.Add(packageBuilder.FinishPackage()));
                }
            });
        }

        /// <summary>
        /// Runs the same two listings as LoadPackages, but fills the staging lists and writes
        /// nothing to the log.
        /// </summary>
        public void RefreshPackages(string environment)
        {
            packageBuilder.Clear();

            temporaryInstalledPackages.Clear();
            temporaryAvailablePackages.Clear();

            ExecuteEdmCommand(EdmCommands.GetAvailablePackages(environment), RefreshPackagesHandler);
            AddPackage(packageBuilder.FinishPackage(), temporaryInstalledPackages, temporaryAvailablePackages);

            ExecuteEdmCommand(EdmCommands.GetInstalledPackages(environment), (sender, e) =>
            {
                string line = e.Data;
                if (string.IsNullOrWhiteSpace(line) || line.StartsWith("#"))
                    return;
                var tokens = line.Split((string[])null, StringSplitOptions.RemoveEmptyEntries);
                if (temporaryInstalledPackages.All(iP => iP.Name != tokens[0]))
                {
                    CreatePackage(tokens[0], tokens[2], tokens[1], true, null);
                    InvokeOnUiThread(() => temporaryInstalledPackages.Add(packageBuilder.FinishPackage()));
                }
            });

            // One UI call copies the staged results in, so the bound lists are never shown
            // half-filled while the commands run.
            InvokeOnUiThread(() =>
            {
                installedPackages.Clear();
                foreach (var package in temporaryInstalledPackages)
                    installedPackages.Add(package);

                availablePackages.Clear();
                foreach (var package in temporaryAvailablePackages)
                    availablePackages.Add(package);
            });
        }

        public List<string> UninstallPackage(Package package, bool yesFlag, string environment)
        {
            // With yesFlag the yes-to-all command form is used and "y" is written to stdin;
            // otherwise "n" answers the prompt.
            var command = yesFlag ? EdmCommands.UninstallPackageYesToAll(environment) : EdmCommands.UninstallPackage(environment);
            ExecuteEdmCommand(command + " " + package.Name, DataReceivedHandler, yesFlag ? "y" : "n");
            // This is the shared per-command list, not a copy.
            return CurrentCommandOutput;
        }

        public List<string> InstallPackageVersion(Package package, PackageVersion packageVersion, bool yesFlag, string environment)
        {
            var command = yesFlag ? EdmCommands.InstallPackageYesToAll(environment) : EdmCommands.InstallPackage(environment);
            // Packages are named with an exact version, e.g. "pkg==1.2".
            ExecuteEdmCommand(command + " " + package.Name + "==" + packageVersion.VersionNumber, DataReceivedHandler, yesFlag ? "y" : "n");
            return CurrentCommandOutput;
        }

        public List<string> UpdatePackageToLatest(Package package, bool yesFlag, string environment)
        {
            var command = yesFlag ? EdmCommands.UpdatePackageToLatestYesToAll(environment) : EdmCommands.UpdatePackageToLatest(environment);
            ExecuteEdmCommand(command + " " + package.Name, DataReceivedHandler, yesFlag ? "y" : "n");
            return CurrentCommandOutput;
        }

        public List<string> UpdatePackageToSelected(Package package, PackageVersion packageVersion, bool yesFlag, string environment)
        {
            var command = yesFlag ? EdmCommands.UpdatePackageToSelectedYesToAll(environment) : EdmCommands.UpdatePackageToSelected(environment);
            ExecuteEdmCommand(command + " " + package.Name + "==" + packageVersion.VersionNumber, DataReceivedHandler, yesFlag ? "y" : "n");
            return CurrentCommandOutput;
        }

        public void WriteLine(string line)
        {
            // Trace: at 1001 lines the oldest is removed and the new one added, so the log never
            // exceeds 1001 lines.
            if (CommandOutput.Count > 1000)
            {
                InvokeOnUiThread(() =>
                {
                    CommandOutput.RemoveAt(0);
                });
            }

            InvokeOnUiThread(() =>
            {
                CommandOutput.Add(line);
            });
            // This list is changed on the calling thread, unlike CommandOutput.
            CurrentCommandOutput.Add(line);
        }

        private void InvokeOnUiThread(Action action)
        {
            if (uiContext == null)
                action();
            else
                uiContext.Send(state => action(), null);
        }

        /// <summary>
        /// The parameters shadow the fields so RefreshPackages can target its staging lists; the
        /// package goes to one list, chosen by IsInstalled.
        /// </summary>
        private void AddPackage(Package package, ObservableCollection<Package> installedPackages, ObservableCollection<Package> availablePackages)
        {
            if (package == null)
                return;

            if (package.IsInstalled)
            {
                InvokeOnUiThread(() =>
                {
                    installedPackages.Add(package);
                });
            }
            else
            {
                InvokeOnUiThread(() =>
                {
                    availablePackages.Add(package);
                });
            }
        }

        private void LoadPackagesHandler(object sender, DataReceivedEventArgs e)
        {
            string line = e.Data;
            // A null line marks the end of a redirected stream.
            if (line == null)
                return;
            WriteLine(line);
            ParsePackagesOutputLine(line, installedPackages, availablePackages);
        }

        private void RefreshPackagesHandler(object sender, DataReceivedEventArgs e)
        {
            string line = e.Data;
            if (line == null)
                return;
            // Refresh output is parsed without being logged.
            ParsePackagesOutputLine(line, temporaryInstalledPackages, temporaryAvailablePackages);
        }

        private void DataReceivedHandler(object sender, DataReceivedEventArgs e)
        {
            string line = e.Data;
            if (line == null)
                return;
            WriteLine(line);
            currentCommandOutputPlain.AppendLine(line);
        }

        private void ParsePackagesOutputLine(string line, ObservableCollection<Package> installedPackages, ObservableCollection<Package> availablePackages)
        {
            // Lines are split on any whitespace; an empty line yields no tokens and matches no
            // branch.
            string[] tokens = line.Split((string[])null, StringSplitOptions.RemoveEmptyEntries);

            // An unindented line starts a new package, so the one in progress is finished first.
            if (line.Length > 0 && line[0] != ' ')
            {
                if (packageBuilder.PackageExists)
                    AddPackage(packageBuilder.FinishPackage(), installedPackages, availablePackages);

                if (tokens.Length == 3)
                {
                    // Three tokens are name, version, license, and the version is not installed.
                    CreatePackage(tokens[0], tokens[2], tokens[1], false, false);
                }
                else if (tokens.Length == 4)
                {
                    // Four tokens give the version at index 2 and the license at index 3, and that
                    // version is installed.
                    CreatePackage(tokens[0], tokens[3], tokens[2], true, false);
                }
            }
            else if (tokens.Length > 1 && tokens[0].StartsWith("*"))
            {
                // An indented line starting with "*", e.g. "  * 1.3", adds version "1.3" as
                // installed.
                packageBuilder.AddVersion(tokens[1], isInstalled: true);
            }
            else if (tokens.Length != 0 && tokens[0].Length > 0 && char.IsDigit(tokens[0][0]))
            {
                // An indented line starting with a digit, e.g. "  1.1", adds that version with
                // default flags; other lines are ignored.
                packageBuilder.AddVersion(tokens[0]);
            }
        }

        private void ExecuteEdmCommand(string arguments, DataReceivedEventHandler handler, string answerInput = null, bool handleErrors = false)
        {
            // The echo is written before CurrentCommandOutput is cleared, so it appears in the log
            // but not in the per-command list.
            WriteLine("> edm " + arguments);
            CurrentCommandOutput.Clear();
            currentCommandOutputPlain.Clear();

            // Stdin is redirected only when there is an answer to write.
            var editProcess = commandLineService.CreateProcess(InfraConfiguration.EdmToolPath, arguments, answerInput != null);

            // Both streams use the same handler, so stderr lines are parsed and logged like
            // stdout.
            editProcess.OutputDataReceived += handler;
            editProcess.ErrorDataReceived += handler;

            editProcess.Start();

            editProcess.BeginOutputReadLine();
            editProcess.BeginErrorReadLine();
            if (answerInput != null)
            {
                editProcess.StandardInput.WriteLine(answerInput);
            }

            // WaitForExit with no timeout also waits for the asynchronous readers to reach end of
            // stream, so every handler call has finished before errors are checked.
            editProcess.WaitForExit();
            if (handleErrors)
            {
                // Passing the captured text, which is an empty string when the handler appended
                // nothing, keeps HandleProcessErrors from reading stderr synchronously while
                // asynchronous reading is active.
                commandLineService.HandleProcessErrors(editProcess, currentCommandOutputPlain.ToString());
            }
        }

        private string ExecuteEdmCommand(string arguments)
        {
            // Used for short commands whose whole stdout is returned as one string.
            var editProcess = commandLineService.CreateProcess(InfraConfiguration.EdmToolPath, arguments);

            editProcess.Start();
            // Stdout is read to the end before waiting, so output larger than the pipe buffer
            // cannot block the child while this waits.
            var output = editProcess.StandardOutput.ReadToEnd();
            editProcess.WaitForExit();

            // Error output is checked before the output is returned, so a non-zero exit throws
            // before any output is parsed.
            commandLineService.HandleProcessErrors(editProcess);

            return output;
        }

        /// <summary>
        /// Any failure, including an unknown or empty name, gives null; matching ignores case.
        /// </summary>
        private LicenseType? ParsedPackageToLicenseType(string stringToParse)
        {
            try
            {
                var licenseName = RemoveLicensePrefix(stringToParse);
                LicenseType parsedLicenseType = (LicenseType)Enum.Parse(typeof(LicenseType), licenseName, true);
                return parsedLicenseType;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private string RemoveLicensePrefix(string licenseName)
        {
            return licenseName.Replace(RepositoryNamePrefix, "");
        }

        private void CreatePackage(string packageName, string licenseTypeString, string versionNumber, bool? isInstalled, bool? isMostRecent)
        {
            var licenseType = ParsedPackageToLicenseType(licenseTypeString);
            // The version is added to the package that the builder has just opened.
            packageBuilder.CreatePackage(packageName, licenseType).AddVersion(versionNumber, isInstalled, isMostRecent);
        }
    }
}
