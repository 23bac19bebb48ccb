/*
 * Runs image corrector tuning through the corrector tuning service and reports the quality of the
 * result. Both the availability check and tuning build a new corrector through a newly created
 * factory. Tuning merges the caller's optional values over the service defaults, executes the task
 * and translates the quality. Service exceptions are rewrapped as InvalidOperationException.
 */
using Evbera.AutoStar;
using Evbera.AutoStar.Common.Exceptions;
using Evbera.AutoStar.TuneImageCorrector_Unpublished;
using BrimeTor.Upc.Extensions;
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;
using BrimeTor.Upc.Interfaces.Structures;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using System;

namespace BrimeTor.Upc
{
    public class ImageCorrectorTuning : IImageCorrectorTuning
    {
        private static ICorrectorFactory CorrectorFactory => new CorrectorFactory(null);

        public bool ImageCorrectorAvailable
        {
            get
            {
                try
                {
                    // An InfrastructureException from creating or querying the corrector reports
                    // false, and any other exception propagates.
                    return IsImageCorrectorSupported(CreateImageCorrector());
                }
                catch (InfrastructureException)
                {
                    return false;
                }
            }
        }

        public CorrectorResultQuality TuneImageCorrector(ImageCorrectorParameters parameters)
        {
            return TuneImageCorrectorExceptionHandler(() =>
            {
                var tuning = CreateImageCorrector();
                var defaultSettings = tuning.GetDefaultSettings();
                var finalSettings = ApplyIncomingSettings(defaultSettings, parameters);
                tuning.SetSettings(finalSettings);
                tuning.Task().Execute();

                return tuning.GetResult().Quality.Translate();
            });
        }

        private static bool IsImageCorrectorSupported(ITuneImageCorrector imageCorrector)
        {
            return imageCorrector.Task().IsSupported();
        }

        /// <summary>
        /// Builds a new Settings that holds only these two values, and each one falls back to the
        /// default when its parameter is null. For example, a null GMaxInverse takes
        /// defaultSettings.PctfGMaxInverse. No other Settings members are copied from the defaults.
        /// </summary>
        private static Settings ApplyIncomingSettings(Settings defaultSettings, ImageCorrectorParameters parameters)
        {
            return new Settings
            {
                PctfGMaxInverse = parameters.GMaxInverse ?? defaultSettings.PctfGMaxInverse,
                PctfTargetPhaseSign = parameters.TargetPhaseSign?.Translate() ?? defaultSettings.PctfTargetPhaseSign
            };
        }

        /// <summary>
        /// An unsupported task is reported as a connection problem, a failed task keeps only its
        /// message, and CustomException is reported as a licensing problem. Other exceptions pass
        /// through.
        /// </summary>
        private static CorrectorResultQuality TuneImageCorrectorExceptionHandler(Func<CorrectorResultQuality> action)
        {
            CorrectorResultQuality result;
            try
            {
                result = action.Invoke();
            }
            catch (TaskNotSupportedException ex)
            {
                throw new InvalidOperationException(
                    "Cannot connect to the image corrector service. Image corrector is probably not supported on this system or the service is not running.", ex);
            }
            catch (TaskFailedException ex)
            {
                throw new InvalidOperationException(ex.Message);
            }
            catch (CustomException ex)
            {
                throw new InvalidOperationException("Image corrector is not licensed.", ex);
            }

            return result;
        }

        private static ITuneImageCorrector CreateImageCorrector()
        {
            return CorrectorFactory.GetCorrectorTuning().CreateTuneImageCorrector();
        }
    }
}
