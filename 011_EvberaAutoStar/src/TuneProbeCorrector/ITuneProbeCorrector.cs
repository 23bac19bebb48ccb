/*
 * Defines a component that takes Settings, supplies defaults, exposes an ITask, and reports a
 * Result plus its software version.
 */
using Evbera.AutoStar.Common.Task;
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.TuneProbeCorrector
{
    public interface ITuneProbeCorrector
    {
        void SetSettings(Settings settings);

        Settings GetSettings();

        Settings GetDefaultSettings();

        Result GetResult();

        ITask Task();

        Version GetSoftwareVersion();
    }
}
