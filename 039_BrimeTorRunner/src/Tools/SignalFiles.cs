/*
 * Signals a running script through empty marker files named '<prefix>_<pid>.txt' in
 * Options.ProductTempDirectory. A file's presence is the signal, so it is only created or deleted.
 * Failures of either are reported in message boxes. The clean-up pass deletes files whose pid
 * matches no running process, so markers left by ended processes do not linger.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Runner.GlobalOptions;
using BrimeTor.Runner.Model;
using UnifiedUI.Controls;

namespace BrimeTor.Runner.Tools
{
    class SignalFiles
    {
        /// <summary>
        /// Returns false only when the file cannot be created and the user answers Yes to stopping;
        /// success or a No answer returns true.
        /// </summary>
        public static bool CreateSignalFile(string prefix, long pid)
        {
            string filePath = GetSignalFilePath(true, prefix, pid);
            DirectoryTools.EnsureDirectoryExistsForFile(filePath);
            try
            {
                // File.Create returns an open stream, which is closed at once so the marker is not
                // held open.
                File.Create(filePath).Close();
            }
            catch (IOException ioException)
            {
                var result = DisplayErrorMessage(prefix, ioException.Message);
                if (result == MessageBoxResult.Yes)
                    return false;
            }

            return true;
        }

        public static string GetSignalFilePath(bool addTempDirPath, string prefix, long pid)
        {
            // Example: prefix 'StopRequest' and pid 4120 give 'StopRequest_4120.txt', placed under
            // the temp directory only when addTempDirPath is true.
            var signalFileName = string.Format("{0}_{1}.txt", prefix, pid);
            return addTempDirPath ? Path.Combine(Options.ProductTempDirectory,  signalFileName) : signalFileName;
        }

        public static void DeleteSignalFile(string prefix, long pid)
        {
            var filePath = GetSignalFilePath(true, prefix, pid);

            // A file that is already gone is not an error and shows no message.
            if (!File.Exists(filePath))
            {
                return;
            }

            try
            {
                File.Delete(filePath);
            }
            catch (IOException ioException)
            {
                // A failed delete only warns; the caller continues without knowing the file
                // remains.
                DisplayWarningMessage(prefix, ioException.Message);
            }
        }

        public static void CleanUpAllSignalFiles()
        {
            // Runs the per-prefix clean-up for five prefixes, so the process list and temp folder
            // are read five times.
            CleanUpSignalFiles(SignalFileString.StopRequest.ToString());
            CleanUpSignalFiles(SignalFileString.PauseRequest.ToString());
            CleanUpSignalFiles(SignalFileString.PauseAccepted.ToString());
            CleanUpSignalFiles(SignalFileString.ResumeRequest.ToString());
            CleanUpSignalFiles(SignalFileString.ResumeAccepted.ToString());
        }

        public static void CleanUpSignalFiles(string prefix)
        {
            // The process list is taken once, before any file is examined, and every file is
            // checked against this snapshot.
            var runningProcesses = Process.GetProcesses();

            var files = Directory.GetFiles(Options.ProductTempDirectory, prefix + "_*.txt");
            foreach (var file in files)
            {
                // The prefix and underscore are stripped from the file name and the rest must
                // parse as an int; e.g. 'PauseRequest_abc.txt' is skipped and left in place.
                if (!int.TryParse(Path.GetFileNameWithoutExtension(file).Replace(prefix + "_", ""), out var signalFilePid))
                    continue;

                // A file is stale when no process in the snapshot has its id; files of live
                // processes are kept.
                var isStale = runningProcesses.All(x => x.Id != signalFilePid);
                if (isStale)
                    FileTools.DeleteFileSafe(file);
            }
        }

        /// <summary>
        /// The returned button drives CreateSignalFile: Yes, i.e. stop the script, makes it return
        /// false.
        /// </summary>
        private static MessageBoxResult DisplayErrorMessage(string prefix, string exceptionMessage)
        {
            return UUIMessageBox.Show("The \"" + prefix + "\" operation failed. " + System.Environment.NewLine +
                System.Environment.NewLine +
                "Details:" + System.Environment.NewLine +
                exceptionMessage +
                System.Environment.NewLine +
                System.Environment.NewLine +
                "Would you like to stop the script execution?",
                InfraConfiguration.ProductName,
                MessageBoxButton.YesNo,
                MessageBoxImage.Hand);
        }

        private static void DisplayWarningMessage(string prefix, string exceptionMessage)
        {
            UUIMessageBox.Show("The \"" + prefix + "\" operation failed. " + System.Environment.NewLine +
                "Requests for Pause/Resume or Stop may behave inconsistently. " + System.Environment.NewLine +
                "Restarting the Runner application is recommended." + System.Environment.NewLine +
                " " + System.Environment.NewLine +
                "Details:" + System.Environment.NewLine +
                exceptionMessage,
                InfraConfiguration.ProductName,
                MessageBoxButton.OK,
                MessageBoxImage.Warning);
        }
    }
}
