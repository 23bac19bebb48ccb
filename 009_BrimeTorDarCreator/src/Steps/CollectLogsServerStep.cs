/*
 * Adds known server log files for the Sem and Tem products to the step result, each group only
 * when its directory exists. Most groups are fixed file names joined to a log directory, while the
 * Tem OMP group takes every .log file found there.
 */
using System;
using System.Collections.Generic;
using System.IO;

using JetBrains.Annotations;

using BrimeTor.DarCreator.Model;

namespace BrimeTor.DarCreator.Steps {
  /// <summary>
  /// This step collects the BrimeTor server logs. Not the tests ones.
  /// </summary>
  public class CollectLogsServerStep : StepBase {
    #region StepBase Members

    public override string ProgressDescription => "Collecting BrimeTor server logs...";

    public override int EstimateDuration() {
      return 250;
    }

    public override IStepResult Body(IStepInput input) {
      var output = new StepResultBuilder(this);

      // Object model log.
      if (Directory.Exists(Constants.SemProductServerLogDirectoryOld)) {
        // The old and new server log directories are checked separately, so when both exist two
        // ObjectModel.log paths go into the Sem server folder.
        var files = new List<string> { Path.Combine(Constants.SemProductServerLogDirectoryOld, "ObjectModel.log") };
        output.AddFilePaths(files, Folder.SemLogsServer);
      }
      if (Directory.Exists(Constants.SemProductServerLogDirectoryNew)) {
        var files = new List<string> { Path.Combine(Constants.SemProductServerLogDirectoryNew, "ObjectModel.log") };
        output.AddFilePaths(files, Folder.SemLogsServer);
      }

      // SEM logs.
      if (Directory.Exists(Constants.SemProductLogDirectory)) {
        // These paths are added whether or not each file exists; only the directory was checked.
        var files = new List<string> {
          Path.Combine(Constants.SemProductLogDirectory, "BrimeTor.log"),
          Path.Combine(Constants.SemProductLogDirectory, "BrimeTor_ORC.log"),
          Path.Combine(Constants.SemProductLogDirectory, "AutoFunctionLibrary.log"),
          Path.Combine(Constants.SemProductLogDirectory, "SalImplementation.log"),
          Path.Combine(Constants.SemProductLogDirectory, "SalMethodLogging.log"),
        };
        output.AddFilePaths(files, Folder.SemLogsServer);
      }

      // TEM logs.
      if (Directory.Exists(Constants.TemProductLogDirectory)) {
        var files = new List<string> {
          Path.Combine(Constants.TemProductLogDirectory, "BrimeTor.log"),
          Path.Combine(Constants.TemProductLogDirectory, "BrimeTor_ORC.log"),
        };
        output.AddFilePaths(files, Folder.TemLogsServer);
      }

      // TEM OMP logs.
      if (Directory.Exists(Constants.TemProductOmpLogDirectory)) {
        // Only the top level is searched; a three-letter extension pattern such as *.log also
        // matches longer extensions that start with log.
        var files = Directory.GetFiles(Constants.TemProductOmpLogDirectory, "*.log");
        output.AddFilePaths(files, Folder.TemLogsOmp);
      }
      return output;
    }

    #endregion
  }
}
