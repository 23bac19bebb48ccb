/*
 * Tunes the probe corrector through the injected tuning service and maps the outcome into the
 * server's result type. Run substitutes default settings for null. CreateUpcParameters copies
 * probe current and semi-aperture angle into the service parameters. FromUpcProbeCorrectorResult
 * converts the quality enum to a string and copies the optimum and total D50 values unchanged.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Structures;
using BrimeTor.Servers.Implementation.Converters;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public class ProbeCorrector : IProbeCorrector
    {
        #region Constructors

        public ProbeCorrector(IProbeCorrectorTuning upcCorrectorTuning)
        {
            this.upcCorrectorTuning = upcCorrectorTuning;
        }
        #endregion

        #region Public Methods

        public RunProbeCorrectorResults Run(RunProbeCorrectorSettings settings)
        {
            // Defaulting null settings here lets CreateUpcParameters dereference them without a
            // check.
            settings = settings ?? new RunProbeCorrectorSettings();

            ProbeCorrectorParameters upcParameters = CreateUpcParameters(settings);
			ProbeCorrectorTuningResult upcResult = upcCorrectorTuning.TuneProbeCorrector(upcParameters);

			RunProbeCorrectorResults result = FromUpcProbeCorrectorResult(upcResult);

            return result;
        }
        #endregion

        #region Private Methods

        private static RunProbeCorrectorResults FromUpcProbeCorrectorResult(ProbeCorrectorTuningResult upcProbeCorrectorResult)
        {
            // Only Quality goes through the converter. The two D50 values are passed through as
            // the service returned them.
            return new RunProbeCorrectorResults(EnumConverter.FromUpcResultQuality(upcProbeCorrectorResult.Quality),
                upcProbeCorrectorResult.ProbeOptimumD50, upcProbeCorrectorResult.ProbeTotalD50);
        }

        private static ProbeCorrectorParameters CreateUpcParameters(RunProbeCorrectorSettings settings)
        {
            return new ProbeCorrectorParameters
            {
                ProbeCurrent = settings.ProbeCurrent,
                ProbeSemiApertureAngle = settings.ProbeSemiApertureAngle
            };
        }
        #endregion

        #region Data Members

        private readonly IProbeCorrectorTuning upcCorrectorTuning;
        #endregion
    }
}
