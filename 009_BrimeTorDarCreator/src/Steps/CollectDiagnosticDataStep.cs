/*
 * Collects the top-level subfolders of the Tem diagnostic data directory whose last write time is
 * at or after TimestampThreshold, which LoadFrom can set from the step's XML settings.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using JetBrains.Annotations;

using BrimeTor.DarCreator.Model;

namespace BrimeTor.DarCreator.Steps {
  public class CollectDiagnosticDataStep : StepBase {

    /// <summary>
    /// Only diagnostic data folders with a timestamp newer than the specified one are reported.
    /// </summary>
    public DateTime TimestampThreshold { get; set; }

    public override string ProgressDescription => "Collecting diagnostic data...";

    public override int EstimateDuration() {
      return 500;
    }

    public override void LoadFrom(string xml) {
      // Only direct children of the root element are searched; with no TimestampThreshold element
      // the property keeps its current value, which on a new step is DateTime.MinValue, so every
      // folder passes.
      var data = XElement.Parse(xml).Elements().FirstOrDefault(e => e.Name == "TimestampThreshold")?.Value;
      if (data != null) {
        TimestampThreshold = DateTime.Parse(data, CultureInfo.InvariantCulture);
      }
    }

    public override IStepResult Body(IStepInput input) {
      var output = new StepResultBuilder(this);

      // Tem diagnostic data.
      if (Directory.Exists(Constants.TemProductDiagnosticDataDirectory)) {
        var di = new DirectoryInfo(Constants.TemProductDiagnosticDataDirectory);
        // The comparison is inclusive, so a folder written exactly at the threshold is kept.
        var folders = di.GetDirectories()
                        .Where(d => d.LastWriteTime >= TimestampThreshold)
                        .Select(d => d.FullName);
        output.AddDirectoryPaths(folders, Folder.TemDiagnosticData);
      }
      return output;
    }
  }
}
