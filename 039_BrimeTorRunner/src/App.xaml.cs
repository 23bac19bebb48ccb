using System.Windows;
using BrimeTor.Runner.GlobalOptions;
using BrimeTor.Runner.Tools;

namespace BrimeTor.Runner
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            Options.Load();
            // Markers left by scripts that are no longer running would be taken for requests to new ones.
            DirectoryTools.EnsureDirectoryExists(Options.ProductTempDirectory);
            SignalFiles.CleanUpAllSignalFiles();
            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Options.Save();
            base.OnExit(e);
        }
    }
}
