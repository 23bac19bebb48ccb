/*
 * Contract for a corrector whose settings can be set, read or reset to defaults, exposing its
 * result, task and version.
 */
namespace Evbera.AutoStar.TuneImageCorrector
{
    public interface ITuneImageCorrector
    {
        void SetSettings(Settings settings);

        Settings GetSettings();

        Settings GetDefaultSettings();

        Result GetResult();

        Common.Task.ITask Task();

        Common.Types.Version GetSoftwareVersion();
    }
}
