/*
 * Contract producing a DiagnosticDataSettings object from the Rendario task library.
 */
using Rendario.Applications.Common.Tasks;

namespace BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData
{
    public interface IDiagnosticDataSettingsFactory
    {
        DiagnosticDataSettings CreateDiagnosticDataSettings();
    }
}
