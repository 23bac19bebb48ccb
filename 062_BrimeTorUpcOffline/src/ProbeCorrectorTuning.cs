/*
 * Offline probe corrector tuning that is always available and returns a Good result with both
 * numeric fields zero, ignoring the parameters.
 */
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using BrimeTor.Upc.Interface.Structures;


// ReSharper disable once CheckNamespace
namespace BrimeTor.Upc.Offline
{
	public class ProbeCorrectorTuning : IProbeCorrectorTuning
	{
		public bool Available => true;

		public ProbeCorrectorTuningResult TuneProbeCorrector(ProbeCorrectorParameters parameters) =>
			new ProbeCorrectorTuningResult(0, 0, ResultQuality.Good);
	}
}
