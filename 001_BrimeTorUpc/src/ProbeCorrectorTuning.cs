/*
 * Runs probe corrector tuning through the corrector tuning service and reports its outcome. Both
 * the availability check and tuning start by creating a fresh tune-probe-corrector object from a
 * new factory. Tuning then applies settings built from caller parameters and defaults, executes
 * the task, and converts the result's D50 values and quality. Service exceptions are translated
 * into InvalidOperationException with readable messages.
 */
using System;
using Evbera.AutoStar;
using Evbera.AutoStar.Common.Exceptions;
using Evbera.AutoStar.TuneProbeCorrector_Unpublished;
using BrimeTor.Upc.Extensions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Structures;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using Sky.Rpc;

namespace BrimeTor.Upc
{
    public class ProbeCorrectorTuning : IProbeCorrectorTuning
    {
        /// <summary>
        /// Expression-bodied, so each access constructs a new CorrectorFactory; no factory or
        /// corrector object is shared between calls.
        /// </summary>
        private static ICorrectorFactory CorrectorFactory => new CorrectorFactory();

        /// <summary>
        /// False when the service infrastructure cannot be reached or the task reports itself
        /// unsupported. Any other exception is not caught and propagates.
        /// </summary>
        public bool ProbeCorrectorAvailable
        {
            get
            {
                try
                {
                    var probeCorrector = CreateProbeCorrector();
                    return IsProbeCorrectorSupported(probeCorrector);
                }
                catch (InfrastructureException)
                {
                    return false;
                }
            }
        }

        private static ITuneProbeCorrector CreateProbeCorrector()
        {
            var corrector = CorrectorFactory.GetCorrectorTuning();
            var probeCorrector = corrector.CreateTuneProbeCorrector();
            return probeCorrector;
        }

        private static bool IsProbeCorrectorSupported(ITuneProbeCorrector probeCorrector)
        {
            return probeCorrector.Task().IsSupported();
        }

        public ProbeCorrectorTuningResult TuneProbeCorrector(ProbeCorrectorParameters parameters)
        {
            return TuneProbeCorrectorExceptionHandler(() =>
            {
                var probeCorrector = CreateProbeCorrector();
                var tuneSettings = CreateProbeCorrectorSettings(parameters, probeCorrector);
                // Settings are applied before Execute, and the result is read only after Execute
                // returns.
                probeCorrector.SetSettings(tuneSettings);

                probeCorrector.Task().Execute();
                var result = probeCorrector.GetResult();

                return new ProbeCorrectorTuningResult(
                    result.ProbeOptimumD50,
                    result.ProbeTotalD50,
                    result.Quality.Translate());
            });
        }

        /// <summary>
        /// Maps three service failures to InvalidOperationException: unsupported task, failed task,
        /// and CustomException, which is reported as a licensing problem. For a failed task only
        /// the message is carried over, with no inner exception.
        /// </summary>
        private static ProbeCorrectorTuningResult TuneProbeCorrectorExceptionHandler(
            Func<ProbeCorrectorTuningResult> action)
        {
            try
            {
                return action();
            }
            catch (TaskNotSupportedException e)
            {
                throw new InvalidOperationException("Cannot connect to the probe corrector service. " +
                                                    "Probe corrector is probably not supported " +
                                                    "on this system or the service is not running.", e);
            }
            catch (TaskFailedException e)
            {
                throw new InvalidOperationException(e.Message);
            }
            catch (CustomException e)
            {
                throw new InvalidOperationException("Probe corrector is not licensed.", e);
            }
        }

        /// <summary>
        /// Each value falls back to the corrector's default when parameters is null or that value
        /// is null. For example, parameters with only ProbeCurrent set keep the default
        /// ProbeSemiApertureAngle.
        /// </summary>
        private static Settings CreateProbeCorrectorSettings(
            ProbeCorrectorParameters parameters,
            ITuneProbeCorrector probeCorrector)
        {
            var defaultSettings = probeCorrector.GetDefaultSettings();
            var tuneSettings = new Settings
            {
                ProbeSemiApertureAngle = parameters?.ProbeSemiApertureAngle ?? defaultSettings.ProbeSemiApertureAngle,
                ProbeCurrent = parameters?.ProbeCurrent ?? defaultSettings.ProbeCurrent,
            };
            return tuneSettings;
        }
    }
}
