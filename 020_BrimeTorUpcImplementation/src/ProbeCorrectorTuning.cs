/*
 * Checks whether probe-corrector tuning is supported and runs it, building a new CorrectorFactory
 * for each call. Tuning merges the caller's optional semi-aperture angle and probe current with
 * the corrector's defaults, applies them, and executes the task. It returns the optimum and total
 * D50 values with the mapped result quality. A handler around the whole sequence rethrows service
 * failures as InvalidOperationException.
 */
using Evbera.AutoStar;
using Evbera.AutoStar.Common.Exceptions;
using Evbera.AutoStar.TuneProbeCorrector_Unpublished;
using BrimeTor.Upc.Implementation.Extensions;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Structures;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using System;

namespace BrimeTor.Upc.Implementation
{
    /// <inheritdoc/>
    public class ProbeCorrectorTuning : IProbeCorrectorTuning
    {
        /// <inheritdoc/>
        public bool Available
        {
            get
            {
                // An InfrastructureException while building the factory or checking support counts
                // as unavailable; other exceptions propagate.
                try
                {
                    var factory = new CorrectorFactory(null);
                    return IsProbeCorrectorSupported(CreateProbeCorrector(factory));
                }
                catch (InfrastructureException)
                {
                    return false;
                }
            }
        }

        private static ITuneProbeCorrector CreateProbeCorrector(ICorrectorFactory factory)
        {
            return factory.GetCorrectorTuning().CreateTuneProbeCorrector();
        }

        private static bool IsProbeCorrectorSupported(ITuneProbeCorrector probeCorrector)
        {
            return probeCorrector.Task().IsSupported();
        }

        /// <inheritdoc/>
        public ProbeCorrectorTuningResult TuneProbeCorrector(ProbeCorrectorParameters parameters)
        {
            return TuneProbeCorrectorExceptionHandler(() =>
            {
                var factory = new CorrectorFactory(null);
                var probeCorrector = CreateProbeCorrector(factory);
                var settings = CreateProbeCorrectorSettings(parameters, probeCorrector);
                probeCorrector.SetSettings(settings);
                probeCorrector.Task().Execute();
                var result = probeCorrector.GetResult();
                // The D50 values are passed straight through, and only Quality is converted to the
                // interface's ResultQuality.
                return new ProbeCorrectorTuningResult(result.ProbeOptimumD50, result.ProbeTotalD50, result.Quality.ToResultQuality());
            });
        }

        /// <summary>
        /// TaskNotSupportedException and CustomException are wrapped under fixed messages, and
        /// CustomException is reported as a licensing problem. TaskFailedException keeps only its
        /// message and has no inner exception. Other exceptions are not caught.
        /// </summary>
        private static ProbeCorrectorTuningResult TuneProbeCorrectorExceptionHandler(Func<ProbeCorrectorTuningResult> action)
        {
            try
            {
                return action();
            }
            catch (TaskNotSupportedException notSupportedException)
            {
                throw new InvalidOperationException("Cannot connect to the probe corrector service. " +
                                                    "Probe corrector is probably not supported on this system or the service is not running.", notSupportedException);
            }
            catch (TaskFailedException taskFailedException)
            {
                throw new InvalidOperationException(taskFailedException.Message);
            }
            catch (CustomException customException)
            {
                throw new InvalidOperationException("Probe corrector is not licensed.", customException);
            }
        }

        private static Settings CreateProbeCorrectorSettings(ProbeCorrectorParameters parameters, ITuneProbeCorrector probeCorrector)
        {
            // The defaults are read from the same corrector that will receive the settings, before
            // SetSettings is called.
            var probeCorrectorDefaultSettings = probeCorrector.GetDefaultSettings();
            // A null parameters object gives all defaults through the null-conditional access.
            // Otherwise each null field falls back on its own; for example, setting only
            // ProbeCurrent keeps the default semi-aperture angle.
            return new Settings
            {
                ProbeSemiApertureAngle = parameters?.ProbeSemiApertureAngle ?? probeCorrectorDefaultSettings.ProbeSemiApertureAngle,
                ProbeCurrent = parameters?.ProbeCurrent ?? probeCorrectorDefaultSettings.ProbeCurrent
            };
        }
    }
}
