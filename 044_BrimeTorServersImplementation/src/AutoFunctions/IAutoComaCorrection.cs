/*
 * Runs automatic coma correction from request settings; the alias ties
 * RunAutoComaCorrectionResults to the TemMicroscope Structures type, not a same-named imported
 * type.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks.AutoComa;
using Rendario.Applications.Common.Tasks;
using RunAutoComaCorrectionResults = BrimeTor.Libraries.TemMicroscope.Structures.RunAutoComaCorrectionResults;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public interface IAutoComaCorrection
    {
        RunAutoComaCorrectionResults Run(RunAutoComaCorrectionSettings settings);
    }
}
