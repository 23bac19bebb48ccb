using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.DiagnosticData;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Exceptions;
using Rendario.Applications.Common.Tasks;
using RunOptiStemResults = BrimeTor.Libraries.TemMicroscope.Structures.RunOptiStemResults;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    /// <summary>
    /// Runs the OptiStem tuning and returns the script-level results.
    /// </summary>
    public interface IOptiStem
    {
        RunOptiStemResults Run(RunOptiStemSettings settings);
    }
}
