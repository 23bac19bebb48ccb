/*
 * Declares what a center-beam component exposes: current and default settings, diagnostic-data
 * settings, a result, a task object and its software version.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.CenterBeam
{
    public interface ICenterBeam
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
