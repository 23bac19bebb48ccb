/*
 * Loads the global options before the base startup runs, and saves them before the base exit
 * handling runs.
 */
using System.Windows;
using BrimeTor.Snippets.GlobalOptions;

namespace BrimeTor.Snippets
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            Options.Load();
            base.OnStartup(e);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Options.Save();
            base.OnExit(e);
        }
    }
}
