using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.DiagnosticData;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Exceptions;
using Rendario.Applications.Common.Tasks;
using RunStemAutoFocusResults = BrimeTor.Libraries.TemMicroscope.Structures.RunStemAutoFocusResults;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    /// <summary>
    /// Runs STEM autofocus and returns the script-level results.
    /// </summary>
    public interface IStemAutoFocus
    {
        RunStemAutoFocusResults Run(RunStemAutoFocusSettings settings);
    }
}
