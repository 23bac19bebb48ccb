using Rendario.Applications.Common.Tasks;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.DiagnosticData
{
    /// <summary>
    /// Builds the diagnostic data settings passed to tuning tasks.
    /// </summary>
    public interface IDiagnosticDataSettingsFactory
    {
        DiagnosticDataSettings CreateDiagnosticDataSettings();
    }
}
