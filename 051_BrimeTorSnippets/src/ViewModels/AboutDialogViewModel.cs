/*
 * Gives the about dialog its product name line and its version line, both built from
 * InfraConfiguration.
 */
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Snippets.Common;

namespace BrimeTor.Snippets.ViewModels
{
    public class AboutDialogViewModel : ViewModel
    {
        public string ProductText => InfraConfiguration.ProductName + " Code Snippets";

        public string ProductVersionText => "Product version: " + InfraConfiguration.ProductVersionWithRelevantLabel;
    }
}
