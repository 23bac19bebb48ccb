/*
 * Runs first-order and second-order aberration tuning through the OptiStem automation service and
 * returns the parsed result. Each run gets a tuning object and starts from its default settings.
 * It then overrides them with the caller's values, executes the task and parses the result. All of
 * this happens inside one handler that turns the service's exceptions into
 * InvalidOperationException. Available is a separate discovery check, and neither correction
 * method consults it before running.
 */
using Evbera.AutoStar.Common.Exceptions;
using BrimeTor.Upc.Extensions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using System;
using Evbera.AutoStar.TuneFirstOrderAberrations;
using Evbera.AutoStar.TuneSecondOrderAberrations;

namespace BrimeTor.Upc
{
    public class CorrectAberrations : ICorrectAberrations
    {
        private readonly Sky.IServiceDiscovery serviceDiscovery;

        /// <summary>
        /// A new factory and OptiStem instance are obtained on every access, and nothing is cached
        /// between runs.
        /// </summary>
        private Evbera.AutoStar.IOptiStem OptiStem => new Evbera.AutoStar.OptiStemFactory(null).GetOptiStem();

        public CorrectAberrations(Sky.IServiceDiscovery serviceDiscovery)
        {
            this.serviceDiscovery = serviceDiscovery ?? throw new ArgumentNullException(nameof(serviceDiscovery));
        }

        public bool Available => serviceDiscovery.IsServiceAvailable(serviceName: "OpticsAutomationServiceHost");

        public CorrectAberrationsResult CorrectFirstOrderAberrations(FirstOrderAberrationsParameters parameters)
        {
            return RunAberrationsExceptionHandler(() =>
            {
                var tuning = OptiStem.CreateTuneFirstOrderAberrations();

                // The defaults come from the tuning object itself, so any setting that
                // ApplyIncomingSettings leaves alone keeps the service's default.
                var finalSettings = ApplyIncomingSettings(tuning.GetDefaultSettings(), parameters);
                tuning.SetSettings(finalSettings);
                tuning.Task().Execute();

                return tuning.GetResult().ParseResult();
            });
        }

        public CorrectAberrationsResult CorrectSecondOrderAberrations(double? dwellTime)
        {
            return RunAberrationsExceptionHandler(() =>
            {
                var tuning = OptiStem.CreateTuneSecondOrderAberrations();

                var settings = tuning.GetDefaultSettings();
                // A null dwell time leaves the default in place. Any supplied value, including
                // zero, replaces it.
                settings.DwellTime = dwellTime ?? settings.DwellTime;
                tuning.SetSettings(settings);
                tuning.Task().Execute();

                return tuning.GetResult().ParseResult();
            });
        }

        /// <summary>
        /// Infrastructure errors become a connection message that keeps the inner exception. A
        /// failed task keeps only its message. TaskNotSupportedException and CustomException are
        /// both reported as a licensing problem. Exceptions of any other type pass through
        /// unchanged.
        /// </summary>
        private CorrectAberrationsResult RunAberrationsExceptionHandler(Func<CorrectAberrationsResult> action)
        {
            try
            {
                return action.Invoke();
            }
            catch (InfrastructureException ex)
            {
                throw new System.InvalidOperationException("Cannot connect to the OptiStem service. OptiStem is probably not supported on this system or the service is not running. OptiStem is only available on the Titan TEM server v3.15 or Talos TEM server v2.15 and newer.", ex);
            }
            catch (TaskFailedException ex)
            {
                throw new System.InvalidOperationException(ex.Message);
            }
            catch (TaskNotSupportedException ex)
            {
                throw new System.InvalidOperationException("OptiStem is not licensed.", ex);
            }
            catch (CustomException ex)
            {
                throw new System.InvalidOperationException("OptiStem is not licensed.", ex);
            }
        }

        private Evbera.AutoStar.TuneFirstOrderAberrations.Settings ApplyIncomingSettings(Evbera.AutoStar.TuneFirstOrderAberrations.Settings defaultSettings, FirstOrderAberrationsParameters incoming)
        {
            // All five fields are overwritten from the incoming parameters with no null fallback,
            // and every other setting keeps its default value.
            var settings = defaultSettings;
            settings.EnableA1Correction = incoming.EnableA1;
            settings.DwellTime = incoming.DwellTime;
            settings.CutoffFrequencyInMeters = incoming.CutoffFrequencyInMeters;
            settings.CutoffFrequencyInPixels = incoming.CutoffFrequencyInPixels;
            settings.SpecifyCutoffFrequencyInPixels = incoming.SpecifyCutoffFrequencyInPixels;
            return settings;
        }
    }
}
