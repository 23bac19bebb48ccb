/*
 * Adds every file directly inside the Sem and Tem crash dump directories to the step result, each
 * set under its own folder; a directory that does not exist adds nothing.
 */
using System;
using System.IO;

using JetBrains.Annotations;

using BrimeTor.DarCreator.Model;

namespace BrimeTor.DarCreator.Steps {
  public class CollectCrashDumpStep : StepBase {

    public DateTime TimestampThreshold { get; set; }

    public override string ProgressDescription => "Collecting crash dumps...";

    public override int EstimateDuration() {
      return 400;
    }

    public override IStepResult Body(IStepInput input) {
      var output = new StepResultBuilder(this);

      // The existence check keeps EnumerateFiles from throwing on a machine where this directory
      // is absent.
      if (Directory.Exists(Constants.SemProductCrashDumpDirectory)) {
        var files = Directory.EnumerateFiles(Constants.SemProductCrashDumpDirectory);
        output.AddFilePaths(files, Folder.SemCrashDumps);
      }
      if (Directory.Exists(Constants.TemProductCrashDumpDirectory)) {
        var files = Directory.EnumerateFiles(Constants.TemProductCrashDumpDirectory);
        output.AddFilePaths(files, Folder.TemCrashDumps);
      }
      return output;
    }
  }
}
