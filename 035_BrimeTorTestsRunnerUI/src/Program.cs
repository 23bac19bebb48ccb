/*
 * WPF application class that installs a crash handler when it is constructed and, at startup,
 * loads saved options and then lets command-line arguments override them.
 */
using System;
using System.Windows;
using BrimeTor.Common.CSharp.CrashHandler;
using BrimeTor.TestsRunnerUI.OptionsNs;

namespace BrimeTor.TestsRunnerUI
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        #region Constructor & variables

        public static string ApplicationName { get; private set; } = "BrimeTor Tests Runner";

        public App()
        {
            CrashHandler.Install(CrashHandlerType.STQA);
        }

        #endregion

        #region Event handlers

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Loaded before parsing so that values from the command line replace stored ones, not
            // the reverse.
            Options.Load();
            string[] args = Environment.GetCommandLineArgs();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--configuration" && i + 1 < args.Length)
                {
                    Parameters.ConfigurationFilePath = args[i + 1];
                    i++;
                }
                else if (args[i] == "--directory" && i + 1 < args.Length)
                {
                    Parameters.DirectoryPath = args[i + 1];
                    i++;
                }
                else if (args[i] == "--ipAddress" && i + 1 < args.Length)
                {
                    Options.IpAddress = args[i + 1];
                    i++;
                }
                else if (args[i] == "--hideTestMarkers")
                {
                    Options.HideTestMarkers = true;
                }
                else if (args[i] == "--hideExitCodeMessages")
                {
                    Options.HideExitCodeMessages = true;
                }
                else if (args[i] == "--skipEmptyLines")
                {
                    Options.SkipEmptyLines = true;
                }
            }
        }

        #endregion

        #region Variabels

        public static CommandLineParameters Parameters;

        #endregion

    }
}
