/*
 * Tunes the probe corrector and returns its D50 figures and a quality, with an availability flag.
 */
using BrimeTor.Upc.Interfaces.Structures;

namespace BrimeTor.Upc.Interfaces
{
    public interface IProbeCorrectorTuning
    {
        bool ProbeCorrectorAvailable { get; }
        ProbeCorrectorTuningResult TuneProbeCorrector(ProbeCorrectorParameters parameters);
    }
}
