using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

using JetBrains.Annotations;

using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Tools;

namespace BrimeTor.DarCreator.Steps {
  /// <summary>
  /// Collects recent SEM and TEM client logs, plus a full listing of each log directory.
  /// </summary>
  public class CollectLogsClientStep : StepBase {

    /// <summary>
    /// Only log files with a timestamp newer than the specified one are reported.
    /// </summary>
    public DateTime TimestampThreshold { get; set; }

    public override string ProgressDescription => "Collecting client logs...";

    public override int EstimateDuration() {
      return 400;
    }

    /// <summary>
    /// A missing element leaves the threshold unchanged; its default DateTime.MinValue lets every
    /// file through.
    /// </summary>
    public override void LoadFrom(string xml) {
      var data = XElement.Parse(xml).Elements().FirstOrDefault(e => e.Name == "TimestampThreshold")?.Value;
      if (data != null) {
        TimestampThreshold = DateTime.Parse(data, CultureInfo.InvariantCulture);
      }
    }

    public override IStepResult Body(IStepInput input) {
      var output = new StepResultBuilder(this);

      // Sem client directory listing.
      if (Directory.Exists(Constants.SemProductClientLogDirectory)) {
        var di = new DirectoryInfo(Constants.SemProductClientLogDirectory);
        // Only the top level is filtered; files in subdirectories are not collected and appear
        // only in the listing.
        var files = di.GetFiles()
                      .Where(fi => fi.LastWriteTime >= TimestampThreshold)
                      .Select(fi => fi.FullName);
        output.AddFilePaths(files, Folder.SemLogsClient);

        // Collect all logs. Some may be written to other directories.
        // Capture the log directory listing to help diagnose this issue.
        var directoryListing = ProcessTools.CollectExternalProgramOutput($"dir /s /on \"{Constants.SemProductClientLogDirectory}\"");
        // The same file name is used for SEM and TEM, but they land in different folders.
        output.AddVirtualFile($"DirectoryListing.txt", Folder.SemLogsClient, Encoding.UTF8.GetBytes(directoryListing));
      }

      // Tem client log directory listing.
      if (Directory.Exists(Constants.TemProductClientLogDirectory)) {
        var di = new DirectoryInfo(Constants.TemProductClientLogDirectory);
        // Same filter as for SEM, written as a query expression.
        var files = from fi in di.GetFiles()
                    where fi.LastWriteTime >= TimestampThreshold
                    select fi.FullName;
        output.AddFilePaths(files, Folder.TemLogsClient);

        // Collect all logs. Some may be written to other directories.
        // Capture the log directory listing to help diagnose this issue.
        var directoryListing = ProcessTools.CollectExternalProgramOutput($"dir /s /on \"{Constants.TemProductClientLogDirectory}\"");
        output.AddVirtualFile($"DirectoryListing.txt", Folder.TemLogsClient, Encoding.UTF8.GetBytes(directoryListing));
      }
      return output;
    }
  }
}
