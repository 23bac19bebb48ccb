/*
 * Declares a component contract: callers get or set Settings and diagnostic data settings, and
 * read default settings, a Result, an ITask and the software version.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.AlignGunShift {
    public interface IAlignGunShift {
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
