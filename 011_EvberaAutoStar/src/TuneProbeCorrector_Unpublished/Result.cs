/*
 * Mutable data holder for a correction outcome: a quality grade, two D50 values, a message and an
 * integer error code.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.TuneProbeCorrector_Unpublished
{
    public class Result
    {
        public ResultQuality Quality { get; set; }
        public double ProbeOptimumD50 { get; set; }
        public double ProbeTotalD50 { get; set; }
        public string Message { get; set; }
        public int ErrorCode { get; set; }
    }
}
