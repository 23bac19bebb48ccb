using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.DiagnosticData;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Exceptions;
using Rendario.Applications.Common.Tasks;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    /// <summary>
    /// Tunes the probe corrector and returns its results.
    /// </summary>
    public interface IProbeCorrector
    {
        TuneProbeCorrectorResults Run(TuneProbeCorrectorSettings settings);
    }
}
