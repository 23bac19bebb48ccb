/*
 * Declares what a beam-finding component exposes: current, replaced and default settings, a
 * result, diagnostic data settings, a task object and its software version.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.FindBeam
{
    public interface IFindBeam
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
