/*
 * Contract for a component that is configured through Settings and diagnostic-data settings, runs
 * its work as an ITask, and reports a Result and its software version.
 */
using System;
using System.Threading.Tasks;

using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.SetEucentricHeightUsingBeamTilt
{
    public interface ISetEucentricHeightUsingBeamTilt {
        void SetSettings(Settings settings);
        Settings GetSettings();
        Settings GetDefaultSettings();
        Result GetResult();

        DiagnosticDataSettings GetDiagnosticDataSettings();
        void SetDiagnosticDataSettings(DiagnosticDataSettings diagnosticDataSettings);

        ITask Task();

        Evbera.AutoStar.Common.Types.Version GetSoftwareVersion();
    }
}
