/*
 * Runs the probe corrector auto-function with the given settings and returns its results.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Tasks;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public interface IProbeCorrector
    {
        RunProbeCorrectorResults Run(RunProbeCorrectorSettings settings);
    }
}
