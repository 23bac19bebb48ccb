/*
 * Runs the report workflow for MainForm. CommandCreateReport checks the target folder, gets a
 * problem description, builds the output path and starts DarCreatorEngine in the background. The
 * BackgroundWorker handlers then push progress and the final state back to the view. pathZipFile
 * and exitWhenCompleted are set by each command and read later by the completion handler and
 * CommandOpenDarDirectory. In silent mode every exit path closes the form instead of showing a
 * message.
 */
using BrimeTor.DarCreator.Engines;
using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Tools;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace BrimeTor.DarCreator.ViewModels
{
    internal class MainFormViewModel : IMainFormViewModel
    {
        private MainForm view;

        private DarCreatorEngine engine;
        /// <summary>
        /// Set just before each engine run and reused afterwards; null until the first run starts.
        /// </summary>
        private string pathZipFile;

        /// <summary>
        /// Mirrors the silent flag of the current run, so completion closes the form instead of
        /// showing results or errors.
        /// </summary>
        private bool exitWhenCompleted;

        public string ProductName => Program.ProductName;

        public MainFormViewModel(MainForm view)
        {
            this.view = view;

            // Runs once, before any report can start, so processes started later by this process
            // inherit the extended Path.
            ExtendPath();
        }

        public void CommandCreateReport(string targetDirectory, DateTime logsSince, string problemDescription = null, string outputFileName = null, bool silent = false)
        {
            // A missing folder is checked before any state change: silent mode closes the window
            // with no report, otherwise the user is warned and the form stays Ready.
            if (!Directory.Exists(targetDirectory))
            {
                if (silent)
                {
                    view.Close();
                    return;
                }
                MessageBox.Show($"Directory {targetDirectory} does not exist.", Program.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            exitWhenCompleted = silent;

            // Switched to Running before the description dialog; cancelling the dialog restores
            // Ready.
            view.UpdateState(State.Running);

            // Silent runs must never show the dialog, so a missing description gets a placeholder.
            if (silent && problemDescription == null)
            {
                problemDescription = "<Empty>";
            }

            // Reached without silent mode only when no description was passed, as with the button
            // or -AutoRun without -Description.
            if (problemDescription == null)
            {
                DescriptionForm descriptionForm = new DescriptionForm();
                if (descriptionForm.ShowDialog() != DialogResult.OK)
                {
                    view.UpdateState(State.Ready);
                    return;
                }

                problemDescription = descriptionForm.Description;
            }

            // A fresh engine per run, with handlers attached before CreateDarAsync so no progress
            // or completion event is missed.
            engine = new DarCreatorEngine();
            engine.BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            engine.BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;

            if (outputFileName == null)
            {
                // For product "BrimeTor" this gives BrimeTorDar_ plus a yyyyMMdd_HHmmss local
                // timestamp plus .zip.
                outputFileName = $"{Program.ProductName}Dar_{DateTime.Now.ToString("yyyyMMdd_HHmmss")}.zip";
            }

            pathZipFile = Path.Combine(targetDirectory, outputFileName);
            engine.CreateDarAsync(pathZipFile, problemDescription, logsSince);
        }

        public void CommandOpenDarDirectory()
        {
            // Also covers clicking before any run: File.Exists returns false for a null path,
            // which shows this message.
            if (!File.Exists(pathZipFile))
            {
                MessageBox.Show($"File {pathZipFile} has been removed.", Program.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            try
            {
                // The /select switch opens the folder with the zip highlighted; the quotes keep
                // paths with spaces as one argument.
                Process.Start("explorer.exe", $"/select,\"{pathZipFile}\"");
            }
            catch (Exception)
            {
                MessageBox.Show($"Unable to open Explorer window.", Program.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void BackgroundWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs progressChangedEventArgs)
        {
            view.UpdateProgress(progressChangedEventArgs.ProgressPercentage, progressChangedEventArgs.UserState.ToString());
        }

        /// <summary>
        /// Failure returns the form to Ready, so the user can retry with other settings.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            // A worker error or a missing zip means the run failed.
            if (runWorkerCompletedEventArgs.Error != null || !File.Exists(pathZipFile))
            {
                view.UpdateState(State.Ready);
                if (exitWhenCompleted)
                {
                    view.Close();
                    return;
                }
                MessageBox.Show("An error occurred when creating the report.", Program.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The link text is set before Finished makes the link visible.
            view.UpdateTargetFileLink(pathZipFile);
            view.UpdateState(State.Finished);

            if (exitWhenCompleted)
            {
                view.Close();
            }
        }

        /// <summary>
        /// Builds a fixed list of directories, replaces the ProgramFiles64 placeholder with the
        /// Program Files folder, and prepends the list to this process's Path. If Path is unset,
        /// the null concatenates as empty and only the list remains.
        /// </summary>
        private void ExtendPath()
        {
            string path = Environment.GetEnvironmentVariable("Path");
            string template = @"$(ProgramFiles64)\Enthought\Edm;$(ProgramFiles64)\Enthought\Python\envs\BrimeTor;$(ProgramFiles64)\Enthought\Python\envs\BrimeTor\Scripts;c:\RENDARIO\EdmTool;c:\RENDARIO\Python\EDM\envs\BrimeTor;c:\RENDARIO\Python\EDM\envs\BrimeTor\Scripts;";
            // Prepending puts these directories ahead of existing Path entries when executables
            // are searched for.
            path = template.Replace("$(ProgramFiles64)", DirectoryTools.GetProgramFilesPath()) + path;
            Environment.SetEnvironmentVariable("Path", path);
        }
    }
}
