using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.SpotSaturation_Unpublished
{
    /// <summary>
    /// The spot saturation procedure: settings are applied before its task runs, the result is
    /// read afterwards.
    /// </summary>
    public interface ISpotSaturation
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
