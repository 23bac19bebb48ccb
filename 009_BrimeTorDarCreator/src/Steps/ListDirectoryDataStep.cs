/*
 * Records recursive directory listings of the Sem and Tem product data directories as text files
 * in each product's environment folder, skipping a product whose directory is absent.
 */
using System.IO;
using System.Text;

using JetBrains.Annotations;

using BrimeTor.DarCreator.Model;
using BrimeTor.DarCreator.Tools;

namespace BrimeTor.DarCreator.Steps {
  public class ListDirectoryDataStep : StepBase {

    public override string ProgressDescription => "Listing product data directory...";

    public override int EstimateDuration() {
      return 800;
    }

    public override IStepResult Body(IStepInput input) {
      var output = new StepResultBuilder(this);

      if (Directory.Exists(Constants.SemProductDataDirectory)) {
        // Gather the whole directory listing.
        var directoryContents = ProcessTools.CollectExternalProgramOutput($@"dir /s /on ""{Constants.SemProductDataDirectory}""");
        // The same file name is used for both products; they are kept apart by folder.
        output.AddVirtualFile("DataDirectoryListing.txt", Folder.SemEnvironmentServer, Encoding.UTF8.GetBytes(directoryContents));
      }
      if (Directory.Exists(Constants.TemProductDataDirectory)) {
        // Gather the whole directory listing.
        var directoryContents = ProcessTools.CollectExternalProgramOutput($@"dir /s /on ""{Constants.TemProductDataDirectory}""");
        output.AddVirtualFile("DataDirectoryListing.txt", Folder.TemEnvironmentServer, Encoding.UTF8.GetBytes(directoryContents));
      }
      return output;
    }
  }
}
