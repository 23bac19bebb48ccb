/*
 * Saves a recursive, name-sorted listing of each existing Sem and Tem install directory as
 * InstallDirectoryListing.txt in that product's environment folder.
 */
using System.IO;
using System.Text;

using JetBrains.Annotations;

using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Tools;

namespace BrimeTor.DarCreator.Steps {
  public class ListDirectoryInstallStep : StepBase {

    public override string ProgressDescription => "Listing product install directory contents...";

    public override int EstimateDuration() {
      return 400;
    }

    public override IStepResult Body(IStepInput input) {
      var output = new StepResultBuilder(this);

      if (Directory.Exists(Constants.SemProductInstallDirectory)) {
        // Gather the whole directory listing.
        var directoryContents = ProcessTools.CollectExternalProgramOutput($@"dir /s /on ""{Constants.SemProductInstallDirectory}""");
        // The listing's lines are joined with newlines and stored as UTF-8 bytes.
        output.AddVirtualFile("InstallDirectoryListing.txt", Folder.SemEnvironmentServer, Encoding.UTF8.GetBytes(directoryContents));
      }
      // Tem is checked independently, so one, both or neither listing may be produced.
      if (Directory.Exists(Constants.TemProductInstallDirectory)) {
        // Gather the whole directory listing.
        var directoryContents = ProcessTools.CollectExternalProgramOutput($@"dir /s /on ""{Constants.TemProductInstallDirectory}""");
        output.AddVirtualFile("InstallDirectoryListing.txt", Folder.TemEnvironmentServer, Encoding.UTF8.GetBytes(directoryContents));
      }
      return output;
    }
  }
}
