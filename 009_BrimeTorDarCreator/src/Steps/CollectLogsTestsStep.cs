using System.IO;

using JetBrains.Annotations;

using BrimeTor.DarCreator.Model;

namespace BrimeTor.DarCreator.Steps {
  /// <summary>
  /// Collects files with "Test" in their names from the product log directories.
  /// </summary>
  public class CollectLogsTestsStep : StepBase {

    public override string ProgressDescription => "Collecting tests logs...";

    public override int EstimateDuration() {
      return 100;
    }

    public override IStepResult Body(IStepInput input) {
      var output = new StepResultBuilder(this);

      // Sem tests.
      if (Directory.Exists(Constants.SemProductLogDirectory)) {
        // The pattern is matched anywhere in the file name, so for example BrimeTorTest.log is
        // included.
        var files = Directory.GetFiles(Constants.SemProductLogDirectory, "*Test*");
        output.AddFilePaths(files, Folder.SemLogsTests);
      }

      // Tem tests.
      if (Directory.Exists(Constants.TemProductLogDirectory)) {
        var files = Directory.GetFiles(Constants.TemProductLogDirectory, "*Test*");
        output.AddFilePaths(files, Folder.TemLogsTests);
      }
      return output;
    }
  }
}
