using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.PackageManager.Common;

namespace BrimeTor.PackageManager.ViewModels
{
    public class AboutDialogViewModel: ViewModel
    {
        public string CopyrightText => "© 2024 Example Instruments Corp.";

        public string ProductVersionText => "Product version: " + InfraConfiguration.ProductVersionWithRelevantLabel;
    }
}
