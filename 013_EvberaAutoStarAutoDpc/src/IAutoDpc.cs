/*
 * Defines the contract for reading, replacing and defaulting settings and diagnostic-data
 * settings, obtaining either of two tasks, and fetching a Result and the software version.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.AutoDpc
{
    public interface IAutoDpc
    {
        void SetSettings(Settings settings);
        Settings GetSettings();
        Settings GetDefaultSettings();
        Result GetResult();
        DiagnosticDataSettings GetDiagnosticDataSettings();
        void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings);
        ITask Task();
        ITask Task_2();
        Version GetSoftwareVersion();
    }
}
