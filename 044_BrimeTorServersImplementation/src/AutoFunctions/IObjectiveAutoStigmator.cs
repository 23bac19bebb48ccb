/*
 * Runs objective auto-stigmation from request settings; the alias ties the result type to
 * TemMicroscope Structures rather than the imported AutoStigmate namespace.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutoStigmate;
using Rendario.Applications.Common.Tasks;
using RunObjectiveAutoStigmatorResults = BrimeTor.Libraries.TemMicroscope.Structures.RunObjectiveAutoStigmatorResults;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public interface IObjectiveAutoStigmator
    {
        RunObjectiveAutoStigmatorResults Run(RunObjectiveAutoStigmatorSettings settings);
    }
}
