/*
 * Exposes the probe corrector results structure. The quality string and two D50 values go to shell
 * items 1 to 3 in that order.
 */
using BrimeTor.Common.CSharp;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    /// <summary>The structure represents the results of the Instrument.AutomatedTasks.TuneProbeCorrector command.</summary>
    public class TuneProbeCorrectorResults : BrimeTor.Libraries.TemMicroscope._StructuresShell.TuneProbeCorrectorResults
    {
        public TuneProbeCorrectorResults(string quality, double probeOptimumD50, double probeTotalD50) : base(quality, probeOptimumD50, probeTotalD50)
        {
        }
        /// <summary>
        /// Leaves quality null and both D50 values at 0.0 through the shell constructor.
        /// </summary>
        public TuneProbeCorrectorResults() : base()
        {
        }
    }
}
