/*
 * Holds the outcome of a probe corrector tuning: two D50 values and a quality rating, set once by
 * the constructor and readable only afterwards.
 */
using BrimeTor.Upc.Interface.Enumerations;

namespace BrimeTor.Upc.Interface.Structures
{
    public class ProbeCorrectorTuningResult
    {
        public ProbeCorrectorTuningResult(double probeOptimumD50, double probeTotalD50, ResultQuality quality)
        {
            ProbeOptimumD50 = probeOptimumD50;
            ProbeTotalD50 = probeTotalD50;
            Quality = quality;
        }

        public ResultQuality Quality { get; }
        public double ProbeOptimumD50 { get; }
        public double ProbeTotalD50 { get; }
    }
}
