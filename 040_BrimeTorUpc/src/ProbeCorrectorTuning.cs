/*
 * Reports a probe corrector as present and answers every tuning request with zeros and Good
 * quality.
 */
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;
using BrimeTor.Upc.Interfaces.Structures;

namespace BrimeTor.Upc
{
    public class ProbeCorrectorTuning : IProbeCorrectorTuning
    {
        public bool ProbeCorrectorAvailable => true;

        public ProbeCorrectorTuningResult TuneProbeCorrector(ProbeCorrectorParameters parameters) =>
            new ProbeCorrectorTuningResult(0, 0, CorrectorResultQuality.Good);
    }
}
