/*
 * Contract for a single operation that cleans up stored diagnostic data.
 */
namespace BrimeTor.Servers.Implementation.AutoFunctions.DiagnosticData
{
    public interface IDiagnosticDataCleaner
    {
        void CleanDiagnosticData();
    }
}
