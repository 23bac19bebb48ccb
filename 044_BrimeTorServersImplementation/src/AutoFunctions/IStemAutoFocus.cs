/*
 * Runs STEM autofocus from request settings; the alias fixes the result type to the TemMicroscope
 * Structures version among the imported namespaces.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData;
using Rendario.Applications.AutoFunctions.BusinessLogic.Tasks;
using Rendario.Applications.Common.Tasks;
using RunStemAutoFocusResults = BrimeTor.Libraries.TemMicroscope.Structures.RunStemAutoFocusResults;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public interface IStemAutoFocus
    {
        RunStemAutoFocusResults Run(RunStemAutoFocusSettings settings);
    }
}
