/*
 * Gathers installation logs for the Sem and Tem products. Each product whose install log directory
 * exists adds that directory's top-level files plus the ten most recently written "Setup Log*.txt"
 * files from the temp directory. The temp logs are picked only when a product directory exists,
 * and when both exist the same temp files are added under both folders.
 */
using System.IO;
using System.Linq;

using JetBrains.Annotations;

using BrimeTor.DarCreator.Model;

namespace BrimeTor.DarCreator.Steps {
  public class CollectLogsInstallStep : StepBase {

    public override string ProgressDescription => "Collecting installation logs...";

    public override int EstimateDuration() {
      return 100;
    }

    public override IStepResult Body(IStepInput input) {
      var output = new StepResultBuilder(this);

      // Sem install.
      if (Directory.Exists(Constants.SemProductInstallLogDirectory)) {
        var files = Directory.GetFiles(Constants.SemProductInstallLogDirectory);
        output.AddFilePaths(files, Folder.SemLogsInstall);

        // System only installation logs.
        // Pick the 10 most recent logs.
        var di = new DirectoryInfo(Constants.TempDirectory);
        // Sorting newest first before Take keeps the ten latest; with 14 matches the 4 oldest are
        // dropped, and with 3 matches all 3 are taken.
        var temp = di.GetFiles("Setup Log*.txt")
                     .OrderByDescending(f => f.LastWriteTime)
                     .Take(10)
                     .Select(f => f.FullName);
        output.AddFilePaths(temp, Folder.SemLogsInstall);
      }

      // Tem install.
      if (Directory.Exists(Constants.TemProductInstallLogDirectory)) {
        var files = Directory.GetFiles(Constants.TemProductInstallLogDirectory);
        output.AddFilePaths(files, Folder.TemLogsInstall);

        // System only installation logs.
        // Pick the 10 most recent logs.
        var di = new DirectoryInfo(Constants.TempDirectory);
        var temp = di.GetFiles("Setup Log*.txt")
                     .OrderByDescending(f => f.LastWriteTime)
                     .Take(10)
                     .Select(f => f.FullName);
        output.AddFilePaths(temp, Folder.TemLogsInstall);
      }
      return output;
    }
  }
}
