namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.DiagnosticData
{
    /// <summary>
    /// Removes stored diagnostic data.
    /// </summary>
    public interface IDiagnosticDataCleaner
    {
        void CleanDiagnosticData();
    }
}
