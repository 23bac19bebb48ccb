/*
 * Tunes the probe corrector by passing the probe current and semi-aperture angle from the caller's
 * settings to the tuning interface. It then converts the tuning answer back into a results
 * structure.
 */
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    public class ProbeCorrector : IProbeCorrector
    {
        private readonly IProbeCorrectorTuning upcCorrectorTuning;

        public ProbeCorrector(IProbeCorrectorTuning upcCorrectorTuning)
        {
            this.upcCorrectorTuning = upcCorrectorTuning;
        }

        public TuneProbeCorrectorResults Run(TuneProbeCorrectorSettings settings)
        {
            // Null settings are replaced by a new settings object, so both parameters take
            // whatever values its constructor leaves.
            if (settings == null)
            {
                settings = new TuneProbeCorrectorSettings();
            }

            ProbeCorrectorParameters parameters = CreateUpcParameters(settings);
            TuneProbeCorrectorResults result = FromUpcProbeCorrectorResult(upcCorrectorTuning.TuneProbeCorrector(parameters));

            return result;
        }

        /// <summary>
        /// Only the quality value goes through EnumConverter; both D50 values are copied unchanged
        /// into the result.
        /// </summary>
        private static TuneProbeCorrectorResults FromUpcProbeCorrectorResult(ProbeCorrectorTuningResult upcProbeCorrectorResult)
        {
            return new TuneProbeCorrectorResults(
                EnumConverter.FromUpcCorrectorQuality(upcProbeCorrectorResult.Quality),
                upcProbeCorrectorResult.ProbeOptimumD50,
                upcProbeCorrectorResult.ProbeTotalD50);
        }

        private static ProbeCorrectorParameters CreateUpcParameters(TuneProbeCorrectorSettings settings)
        {
            return new ProbeCorrectorParameters
            {
                ProbeCurrent = settings.ProbeCurrent,
                ProbeSemiApertureAngle = settings.ProbeSemiApertureAngle,
            };
        }
    }
}
