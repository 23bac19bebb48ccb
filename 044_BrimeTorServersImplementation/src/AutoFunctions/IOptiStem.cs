/*
 * Runs the OptiStem auto-function from request settings; the alias selects the TemMicroscope
 * Structures result type among the imported namespaces.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Tasks;
using RunOptiStemResults = BrimeTor.Libraries.TemMicroscope.Structures.RunOptiStemResults;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public interface IOptiStem
    {
        RunOptiStemResults Run(RunOptiStemSettings settings);
    }
}
