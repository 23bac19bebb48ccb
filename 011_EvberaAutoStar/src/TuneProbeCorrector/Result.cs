/*
 * Holds a correction outcome: a quality rating, two D50 values, a message and an integer error
 * code.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.TuneProbeCorrector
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
