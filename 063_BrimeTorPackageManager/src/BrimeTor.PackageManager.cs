/*
 * Sets up the WPF application. The constructor applies the dark UI style, and startup installs the
 * crash handler, loads options, takes the EDM root directory from the first command-line argument
 * or from InfraConfiguration, exports it as EDM_ROOT_DIRECTORY and puts the Python environment
 * paths at the front of Path. StartTask runs background work through Task.Factory.StartNew under
 * one shared cancellation token and remembers the task it started. On exit, options are saved, the
 * token is cancelled and the last running task gets up to a second to finish.
 */
namespace BrimeTor.PackageManager
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Baml2006;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shapes;
    using BrimeTor.Common.CSharp.CrashHandler;
    using BrimeTor.Common.CSharp.Utilities;
    using BrimeTor.PackageManager.OptionsNs;
    using UnifiedUI.Theme;
    using UnifiedUI.Theme.Palettes;

    public partial class App : Application
    {
        private const string ApplicationName = "BrimeTor Package Manager";
        /// <summary>
        /// Shared by every StartTask call and cancelled once in OnExit; after that, tasks not yet
        /// started with its token will not run, but an action already running is not interrupted by
        /// it.
        /// </summary>
        private static readonly CancellationTokenSource tokenSource = new CancellationTokenSource();

        /// <summary>
        /// Holds only the most recently started task, because each StartTask call overwrites it, so
        /// OnExit waits on that one alone.
        /// </summary>
        private static Task runningTask;

        public App()
        {
            UnifiedUIStyle.LoadStyle(this, UnifiedUIPalettes.VSDark);
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // Installed first so that failures in the remaining startup steps are captured.
            CrashHandler.Install(CrashHandlerType.AlwaysStoreCrashDetails);
            Options.Load();
            // Both environment steps run before base.OnStartup raises the Startup event, so code
            // started from there sees the updated variables.
            this.SetEdmRootDirectory(e.Args);
            this.ExtendPathEnvironmentVariable();
            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Options.Save();
            tokenSource.Cancel();
            // Waits at most 1000 ms, and only when the last task is actually running; a task still
            // waiting to start or already finished is not waited on.
            if (runningTask != null && runningTask.Status == TaskStatus.Running)
                runningTask.Wait(1000);
            base.OnExit(e);
        }

        public static Task StartTask(Action action)
        {
            var token = tokenSource.Token;
#pragma warning disable 4014
            return runningTask = Task.Factory.StartNew(action, token);
#pragma warning restore 4014
        }

        public static Task<T> StartTask<T>(Func<T> action)
        {
            var token = tokenSource.Token;
#pragma warning disable 4014
            runningTask = Task.Factory.StartNew(action, token);
#pragma warning restore 4014
            // The cast holds because StartNew with a Func<T> returns a Task<T>.
            return (Task<T>) runningTask;
        }

        private void SetEdmRootDirectory(string[] args)
        {
            string edmRootDirectory;
            if (args.Length != 0)
            {
                edmRootDirectory = args[0];
                if (!Directory.Exists(edmRootDirectory))
                {
                    MessageBox.Show(
                        $"Command line arguments specify EDM root directory '{edmRootDirectory}', but this " +
                        "directory doesn't exist.", ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                edmRootDirectory = InfraConfiguration.EdmRootDirectory;
            }

            // A command-line directory that does not exist also reaches this check, so it shows
            // both messages; Shutdown only requests the exit and does not stop this method.
            if (edmRootDirectory == null || !Directory.Exists(edmRootDirectory))
            {
                MessageBox.Show(
                    "The BrimeTor Python root directory was not found.\r\n\r\n" +
                    "This manager is intended only for Enthought Python distributions installed by the BrimeTor product.",
                    ApplicationName, MessageBoxButton.OK, MessageBoxImage.Error);
                Current.Shutdown();
            }

            Environment.SetEnvironmentVariable("EDM_ROOT_DIRECTORY", edmRootDirectory);
        }

        private void ExtendPathEnvironmentVariable()
        {
            var currentPath = Environment.GetEnvironmentVariable("Path");
            var pythonPathsToAdd = InfraConfiguration.PythonEnvironmentPaths;
            // Prepends only when Path does not already begin with the Python paths, so running
            // again does not stack duplicates; e.g. paths "A;B" and Path "C" give "A;B;C", and a
            // missing Path gives "A;B;".
            if (currentPath == null || !currentPath.StartsWith(pythonPathsToAdd))
            {
                var newPath = pythonPathsToAdd + ";" + currentPath;
                Environment.SetEnvironmentVariable("Path", newPath);
            }
        }
    }
}
