/*
 * Declares a component's contract: callers exchange Settings and diagnostic-data settings, fetch
 * defaults, obtain an ITask handle, read the Result, and query the software version.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.CenterC2Aperture
{
    public interface ICenterC2Aperture
    {
        void SetSettings(Settings settings);
        Settings GetSettings();
        Settings GetDefaultSettings();

        Result GetResult();

        DiagnosticDataSettings GetDiagnosticDataSettings();
        void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings);

        ITask Task();

        Version GetSoftwareVersion();
    }
}
