/*
 * Runs a probe corrector tuning with the given parameters and returns its result object.
 */
using BrimeTor.Upc.Interface.Structures;

namespace BrimeTor.Upc.Interface
{
    /// <summary>
    /// Check Available before tuning.
    /// </summary>
    public interface IProbeCorrectorTuning
    {
        bool Available { get; }
        ProbeCorrectorTuningResult TuneProbeCorrector(ProbeCorrectorParameters parameters);
    }
}
