/*
 * Finds and starts a PyCharm executable on Windows. Main first tries each command-line argument
 * that names an existing directory. It then falls back to the "PyCharm *" subfolders of Program
 * Files\JetBrains, taken in reverse of the order GetDirectories returns. LaunchPyCharm looks in a
 * candidate's bin folder for pycharm64.exe, then pycharm.exe, and starts the first one found. The
 * first successful launch ends the program, and an exclamation message box appears when no
 * candidate launches.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace BrimeTor.PyCharmLauncher
{
    static class Program
    {
        static void Main(string[] args)
        {
            foreach (var arg in args)
            {
                // An argument naming a missing directory is skipped; one without a usable bin
                // executable falls through to the Program Files search.
                if (Directory.Exists(arg))
                {
                    if (LaunchPyCharm(Path.GetFullPath(arg)))
                    {
                        return;
                    }
                }
            }

            if (!Directory.Exists(jetBrainsProgramFilesPath))
            {
                ShowErrorMessage();
                return;
            }

            // Reversing means folders listed later are tried before earlier ones.
            var directories = Directory.GetDirectories(jetBrainsProgramFilesPath, "PyCharm *").Reverse().ToArray();

            if (directories.Length == 0)
            {
                ShowErrorMessage();
                return;
            }

            foreach (var directory in directories)
            {
                if (LaunchPyCharm(directory))
                {
                    return;
                }
            }

            ShowErrorMessage();
        }

        static void ShowErrorMessage()
        {
            MessageBox.Show("PyCharm Launcher could not find PyCharm IDE in any of the default installation locations.", "BrimeTor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// These initializers run before Main first reads jetBrainsProgramFilesPath, so the path is
        /// ready there.
        /// </summary>
        private static string programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

        private static string jetBrainsProgramFilesPath = Path.Combine(programFilesPath, "JetBrains");

        static bool LaunchPyCharm(string path)
        {
            var inDirPath = Path.Combine(path, "bin");

            if (!Directory.Exists(inDirPath))
            {
                return false;
            }

            var inPath = Path.Combine(inDirPath, "pycharm64.exe");

            // When both executables exist, the 64-bit one wins; pycharm.exe is only a fallback.
            if (!File.Exists(inPath))
            {
                inPath = Path.Combine(inDirPath, "pycharm.exe");

                if (!File.Exists(inPath))
                {
                    return false;
                }
            }

            Console.WriteLine($"Launching '{inPath}'...");

            // Disposing releases only this Process handle; the started IDE keeps running.
            using (var process = new Process())
            {
                process.StartInfo.FileName = inPath;
                process.StartInfo.UseShellExecute = false;

                process.Start();
            }

            return true;
        }
    }
}
