/*
 * Runs beam-tilt autofocus with the given settings; the alias makes its result type the
 * TemMicroscope Structures version among the imported namespaces.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Tasks;
using RunBeamTiltAutoFocusResults = BrimeTor.Libraries.TemMicroscope.Structures.RunBeamTiltAutoFocusResults;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public interface IBeamTiltAutoFocus
    {
        RunBeamTiltAutoFocusResults Run(RunBeamTiltAutoFocusSettings settings);
    }
}
