/*
 * Declares the calls for a beam pivot point alignment component: getting and setting its settings
 * and diagnostic data settings, and getting default settings, a result, a task and its software
 * version.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.AlignBeamPivotPoints {
    public interface IAlignBeamPivotPoints {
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
