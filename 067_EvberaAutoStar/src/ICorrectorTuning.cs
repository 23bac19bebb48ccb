using Evbera.AutoStar.TuneImageCorrector_Unpublished;
using Evbera.AutoStar.TuneProbeCorrector_Unpublished;

namespace Evbera.AutoStar
{
    /// <summary>
    /// The corrector tuning service: hands out image and probe corrector tunings.
    /// </summary>
    public interface ICorrectorTuning
    {
        ITuneImageCorrector CreateTuneImageCorrector();
        ITuneProbeCorrector CreateTuneProbeCorrector();
    }
}
