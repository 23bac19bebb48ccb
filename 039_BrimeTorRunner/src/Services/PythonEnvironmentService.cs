/*
 * Builds the list of Python interpreters the user can pick and keeps this process's PATH pointing
 * at the chosen one. The constructor scans each subfolder of Options.PythonEnvironmentsPath for
 * python.exe, at its root or under Scripts. It restores the interpreter saved in
 * Options.PythonInterpreterPath as the selection, adding it to the custom list when the scan did
 * not find it. SetSelectedEnvironment handles UI picks: it saves the path in Options and swaps the
 * old interpreter directory for the new one in PATH. For the browse entry it opens a file dialog
 * whose result is fed back into it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using BrimeTor.Runner.GlobalOptions;
using BrimeTor.Runner.Model;
using UnifiedUI.Controls;
using System.Windows;

namespace BrimeTor.Runner.Services
{
    public class PythonEnvironmentService
    {
        /// <summary>
        /// Raised after every accepted browse, so the UI can re-read AvailableEnvironments.
        /// </summary>
        public EventHandler AvailableEnvironmentsChanged;

        private readonly string pythonInterpreterFileName = "python.exe";

        /// <summary>
        /// Interpreters found by the constructor's directory scan; the list is only filled there.
        /// </summary>
        private readonly List<IPythonEnvironment> pythonEnvironments = new List<IPythonEnvironment>();

        /// <summary>
        /// Interpreters outside the scan, i.e. the restored last-used path and files picked by
        /// browsing. They are kept oldest first and capped at five.
        /// </summary>
        private readonly List<IPythonEnvironment> customEnvironments = new List<IPythonEnvironment>();

        /// <summary>
        /// Placeholder entries appended at the end of AvailableEnvironments; SetSelectedEnvironment
        /// ignores the separator and treats the browse entry as a request to open the file dialog.
        /// </summary>
        private readonly IPythonEnvironment browseCustomEnvironment = new BrowsePythonEnvironment();

        private readonly IPythonEnvironment separatorEnvironment = new SeparatorPythonEnvironment();

        public PythonEnvironmentService()
        {
            // Falls back to python.exe in the BrimeTor environment directory when the saved
            // interpreter is gone; if that directory is missing too, nothing is loaded and
            // SelectedEnvironment stays null.
            if (!File.Exists(Options.PythonInterpreterPath))
            {
                if (!Directory.Exists(Options.BrimeTorEnvironmentPath))
                {
                    return;
                }

                Options.PythonInterpreterPath = Path.Combine(Options.BrimeTorEnvironmentPath, pythonInterpreterFileName);
            }

            // Without the environments folder the constructor stops here, so even a valid saved
            // interpreter is not selected and PATH is left untouched.
            if (!Directory.Exists(Options.PythonEnvironmentsPath))
            {
                return;
            }

            var availableEnvironments = Directory.GetDirectories(Options.PythonEnvironmentsPath);

            foreach (var availableEnvironment in availableEnvironments)
            {
                // The root python.exe is preferred; the Scripts layout is checked only when the
                // root has none, and it is the only case constructed with true.
                var pythonInterpreterPath = Path.Combine(availableEnvironment, pythonInterpreterFileName);
                if (File.Exists(pythonInterpreterPath))
                {
                    pythonEnvironments.Add(new PythonEnvironment(pythonInterpreterPath, false));
                }
                else
                {
                    pythonInterpreterPath = Path.Combine(availableEnvironment, "Scripts", pythonInterpreterFileName);
                    if (File.Exists(pythonInterpreterPath))
                        pythonEnvironments.Add(new PythonEnvironment(pythonInterpreterPath, true));
                }
            }

            // FullPath is compared with case-sensitive ==, so a saved path differing only in
            // letter case counts as not scanned and becomes a custom entry.
            var lastUsedEnv = pythonEnvironments.Exists(x => x.FullPath == Options.PythonInterpreterPath)
                ? pythonEnvironments.First(x => x.FullPath == Options.PythonInterpreterPath)
                : new PythonEnvironment(Options.PythonInterpreterPath, false);

            if (!pythonEnvironments.Exists(x => x.FullPath == Options.PythonInterpreterPath))
            {
                customEnvironments.Add(lastUsedEnv);
            }

            SelectedEnvironment = lastUsedEnv;

            // On startup the BrimeTor environment path in PATH is replaced instead of an older
            // selection.
            ChangeEnvironmentVariable(null, SelectedEnvironment);
        }

        public IPythonEnvironment SelectedEnvironment { get; set; }

        // Add separator and browse controls for convenient UI
        public List<IPythonEnvironment> AvailableEnvironments => pythonEnvironments.Concat(customEnvironments).Concat(new List<IPythonEnvironment>() { separatorEnvironment, browseCustomEnvironment }).ToList();

        /// <summary>
        /// Order matters: PATH is rewritten with the current SelectedEnvironment as the old value
        /// before that property is replaced, otherwise the old directory could not be swapped out.
        /// </summary>
        public void SetSelectedEnvironment(IPythonEnvironment value)
        {
            // Null and the separator are ignored, leaving both the selection and PATH unchanged.
            if (value is null || value is SeparatorPythonEnvironment) return;

            if (value is BrowsePythonEnvironment _)
            {
                SelectCustomEnvironment();
                return;
            }

            Options.PythonInterpreterPath = value.FullPath;
            ChangeEnvironmentVariable(SelectedEnvironment, value);
            SelectedEnvironment = value;
        }

        /// <summary>
        /// Swaps directories by plain substring replacement in this process's PATH. Every
        /// occurrence is replaced, and PATH stays as it was when the old directory is absent.
        /// Example: 'C:\py1;C:\tools' with old 'C:\py1' and new 'C:\py2' becomes 'C:\py2;C:\tools'.
        /// </summary>
        private void ChangeEnvironmentVariable(IPythonEnvironment oldEnvironment, IPythonEnvironment newEnvironment)
        {
            var path = Environment.GetEnvironmentVariable("PATH");
            string pathWithoutOldEnvironment;
            if (oldEnvironment != null)
            {
                pathWithoutOldEnvironment = path?.Replace(oldEnvironment.DirectoryPath, newEnvironment.DirectoryPath);
            }
            else
            {
                var environmentPath = Options.BrimeTorEnvironmentPath;
                pathWithoutOldEnvironment = path?.Replace(environmentPath, newEnvironment.DirectoryPath);
            }

            Environment.SetEnvironmentVariable("PATH", pathWithoutOldEnvironment);
        }

        private void SelectCustomEnvironment()
        {
            var fileDialog = new OpenFileDialog()
            {
                Title = "Select Python Interpreter",
                Filter = "Python interpreters (python.exe)|python.exe|Executable files (*.exe)|*.exe|All files (*.*)|*.*"
            };

            // The dialog starts in the saved interpreter's folder only when that file still
            // exists.
            if (File.Exists(Options.PythonInterpreterPath))
            {
                fileDialog.InitialDirectory = Path.GetDirectoryName(Options.PythonInterpreterPath);
            }

            if (fileDialog.ShowDialog() == true)
            {
                // Only the .exe extension is checked, case-insensitively; on any other file the
                // user is told and nothing changes.
                if (!fileDialog.FileName.EndsWith(".exe", StringComparison.InvariantCultureIgnoreCase))
                {
                    UUIMessageBox.Show($"File '{fileDialog.FileName}' is not an executable (*.exe).", "Wrong file!", MessageBoxButton.OK);
                    return;
                }

                var newEnvironment = new CustomPythonEnvironment(fileDialog.FileName);
                // The lookup runs over the combined list, so picking an already listed interpreter
                // selects that entry instead of adding a duplicate.
                var existingEnvironment = AvailableEnvironments.FirstOrDefault(x => x.FullPath == newEnvironment.FullPath);
                if (existingEnvironment == null)
                {
                    customEnvironments.Add(newEnvironment);
                }

                // Only a newly added entry can push the count past five; the oldest custom entry,
                // at index 0, is then dropped.
                if (customEnvironments.Count > 5)
                {
                    customEnvironments.RemoveAt(0);
                }

                // Notify UI
                AvailableEnvironmentsChanged(this, EventArgs.Empty);
                // Re-enters SetSelectedEnvironment, which saves the path and updates PATH; a
                // cancelled dialog skips all of this.
                SetSelectedEnvironment(existingEnvironment ?? newEnvironment);
            }
        }
    }
}
