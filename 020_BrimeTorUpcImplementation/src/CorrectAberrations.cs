/*
 * Runs OptiStem first- and second-order aberration tuning tasks and reports each run as a
 * ResultQuality. Both corrections fetch a task through the OptiStem factory, start from its
 * default settings, override some of them from the caller, execute, and parse the result. Each run
 * is wrapped by one handler that turns connection, task-failure and not-supported errors into
 * InvalidOperationException, so callers see one exception type for those cases. Availability is a
 * separate service-discovery check that the correction methods themselves do not call.
 */
using System;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using BrimeTor.Upc.Interface.Structures;
using BrimeTor.Upc.Implementation.Extensions;
using Sky.Exceptions.Infrastructure;
using Evbera.AutoStar;
using Evbera.AutoStar.Common.Exceptions;
using BrimeTor.Upc.Sky;
using Evbera.AutoStar.TuneFirstOrderAberrations;
using Evbera.AutoStar.TuneSecondOrderAberrations;

using Sky.Exceptions;
using FirstOrderSettings = Evbera.AutoStar.TuneFirstOrderAberrations.Settings;
using SecondOrderSettings = Evbera.AutoStar.TuneSecondOrderAberrations.Settings;

namespace BrimeTor.Upc.Implementation
{
    /// <summary>
    /// This class provides correct aberrations capabilities.
    /// </summary>
    public class CorrectAberrations : ICorrectAberrations
    {
        private readonly IServiceDiscovery serviceDiscovery;
        private readonly IOptiStemFactory optiStemFactory;

        /// <summary>
        /// Evaluated on every access, so each correction asks the factory again rather than holding
        /// one instance.
        /// </summary>
        private IOptiStem OptiStem => optiStemFactory.GetOptiStem();

        /// <summary>
        /// Initializes a new instance of the <see cref="CorrectAberrations"/> class.
        /// </summary>
        /// <param name="serviceDiscovery">Provides check if service is available</param>        
        /// <param name="optiStemFactory">OptiStemFactory</param>        
        public CorrectAberrations(IServiceDiscovery serviceDiscovery, IOptiStemFactory optiStemFactory)
        {            
            // Neither dependency is checked for null here; a null surfaces only when Available or
            // a correction uses it.
            this.serviceDiscovery = serviceDiscovery;
            this.optiStemFactory = optiStemFactory;
        }

        /// <summary>
        /// Gets a value indicating whether the OptiStem service is available.
        /// </summary>
        public bool Available => serviceDiscovery.IsServiceAvailable("OpticsAutomationServiceHost");

        /// <summary>
        /// Runs the first order aberration to the column
        /// </summary>
        /// <param name="parameters">Specified parameters</param>
        public ResultQuality CorrectFirstOrderAberrations(CorrectAberrationsParameters parameters)
        {
            return RunAberrationsExceptionHandler(() =>
            {
                ITuneFirstOrderAberrations task = OptiStem.CreateTuneFirstOrderAberrations();
                FirstOrderSettings defaultSettings = task.GetDefaultSettings();
                // A null parameters object takes every default, including the A1 correction flag,
                // which ApplySettings would otherwise derive from Method.
                FirstOrderSettings settings = parameters == null ? defaultSettings : ApplySettings(defaultSettings, parameters);
                task.SetSettings(settings);
                task.Task().Execute();
                return task.GetResult().ParseResult();
            });            
        }

        /// <summary>
        /// Runs the second order aberration to the column
        /// </summary>
        ///<param name="dwellTime">
        /// Dwell time in [s] that is used during the estimation. For C-FEG systems, the lower limit is 0.000002. 
        /// For T-FEG systems, the lower limit is 0.00001.(System specific)
        /// </param>
        public ResultQuality CorrectSecondOrderAberrations(double? dwellTime)
        {
            return RunAberrationsExceptionHandler(() =>
            {
                // Only the dwell time comes from the caller, and a null dwell time keeps the
                // task's default; every other second-order setting is left at the task default.
                ITuneSecondOrderAberrations task = OptiStem.CreateTuneSecondOrderAberrations();
                var taskSettings = task.GetDefaultSettings();
                SecondOrderSettings settings = taskSettings;
                settings.DwellTime = dwellTime ?? taskSettings.DwellTime;
                task.SetSettings(taskSettings);
                task.Task().Execute();
                return task.GetResult().ParseResult();
            });
        }

        /// <summary>
        /// Exceptions not listed here propagate unchanged. The CustomException clause catches only
        /// when the message contains "Task is not supported", and both not-supported paths end in
        /// the same not-licensed exception.
        /// </summary>
        private ResultQuality RunAberrationsExceptionHandler(Func<ResultQuality> action)
        {
            try
            {
                return action.Invoke();
            } 
            catch (InfrastructureException connectionException)
            {                
                throw new InvalidOperationException(
                    "Cannot connect to the OptiStem service. OptiStem is probably not supported on this system or the service is not running. OptiStem is only available on the Titan TEM server v3.15 or Talos TEM server v2.15 and newer.", 
                    connectionException);
            }
            catch (TaskFailedException taskFailedException)
            {
                // Keeps the failed task's message as the new message and wraps the original as the
                // inner exception.
                throw new InvalidOperationException(taskFailedException.Message, taskFailedException);
            }
            catch (TaskNotSupportedException taskNotSupportedException)
            {
                throw CreateNotLicensedException(taskNotSupportedException);
            }
            catch (CustomException custom) when (custom.Message.Contains("Task is not supported"))
            {
                throw CreateNotLicensedException(custom);
            }
        }
        /// <summary>
        /// Shared by both not-supported catches so that their message stays identical.
        /// </summary>
        private Exception CreateNotLicensedException(Exception innerException)
        {
            return new InvalidOperationException("OptiStem is not licensed.", innerException);
        }

        /// <summary>
        /// EnableA1Correction is not merged with the default: it is true only when Method is C1A1,
        /// so any other method turns it off. The remaining fields each fall back to the default
        /// when null; for example, a null DwellTime keeps the default, while 0.00001 replaces it.
        /// </summary>
        private FirstOrderSettings ApplySettings(FirstOrderSettings defaultSettings, CorrectAberrationsParameters incoming)
        {
            FirstOrderSettings settings = new FirstOrderSettings()
            {
                EnableA1Correction = incoming.Method == CorrectAberrationMethod.C1A1,
                DwellTime = incoming.DwellTime ?? defaultSettings.DwellTime,
                CutoffFrequencyInMeters = incoming.CutoffSpatialFrequency ?? defaultSettings.CutoffFrequencyInMeters,
                CutoffFrequencyInPixels = incoming.CutoffFrequencyInPixels ?? defaultSettings.CutoffFrequencyInPixels,
                SpecifyCutoffFrequencyInPixels = incoming.SpecifyCutoffFrequencyInPixels ?? defaultSettings.SpecifyCutoffFrequencyInPixels,
            };

            return settings;
        }
    }
}
