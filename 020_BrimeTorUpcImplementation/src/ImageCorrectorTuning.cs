/*
 * Checks whether image-corrector tuning is supported and runs it, building a new CorrectorFactory
 * for each call. Tuning reads the corrector's default settings, overrides them with any values the
 * caller supplied, applies them, executes the task and maps the result quality to ResultQuality.
 * One handler wrapped around the whole sequence rethrows service failures as
 * InvalidOperationException.
 */
using Evbera.AutoStar;
using Evbera.AutoStar.Common.Exceptions;
using Evbera.AutoStar.TuneImageCorrector_Unpublished;
using BrimeTor.Upc.Implementation.Extensions;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Enumerations;
using BrimeTor.Upc.Interface.Structures;
using Sky.Exceptions;
using Sky.Exceptions.Infrastructure;
using System;

namespace BrimeTor.Upc.Implementation
{
    /// <inheritdoc />
    public class ImageCorrectorTuning :  IImageCorrectorTuning
    {
        /// <inheritdoc />
        public bool Available
        {
            get
            {
                // An InfrastructureException while building the factory or asking about support
                // means "not available" rather than an error. Other exceptions still propagate.
                try
                {
                    var factory = new CorrectorFactory(null);
                    return IsImageCorrectorSupported(CreateImageCorrector(factory));
                }
                catch (InfrastructureException)
                {
                    return false;
                }
            }
        }

        /// <inheritdoc />
        public ResultQuality TuneImageCorrector(ImageCorrectorParameters parameters)
        {
            return TuneImageCorrectorExceptionHandler(() =>
            {
                var factory = new CorrectorFactory(null);
                var imageCorrector = CreateImageCorrector(factory);
                // The defaults are read before SetSettings so that parameters left null keep the
                // corrector's own values.
                var defaultSettings = imageCorrector.GetDefaultSettings();
                var incomingSettings = ApplyIncomingSettings(defaultSettings, parameters);
                imageCorrector.SetSettings(incomingSettings);
                imageCorrector.Task().Execute();
                return imageCorrector.GetResult().Quality.ToResultQuality();
            });
        }

        private static bool IsImageCorrectorSupported(ITuneImageCorrector imageCorrector)
        {
            return imageCorrector.Task().IsSupported();
        }
        private static Settings ApplyIncomingSettings(Settings defaultSettings, ImageCorrectorParameters parameters)
        {
            // Each field falls back on its own. For example, if GMaxInverse is given and
            // TargetPhaseSign is null, the result has the caller's GMaxInverse and the default
            // phase sign.
            return new Settings
            {
                PctfGMaxInverse =  parameters.GMaxInverse ?? defaultSettings.PctfGMaxInverse,
                PctfTargetPhaseSign = parameters.TargetPhaseSign?.Translate() ?? defaultSettings.PctfTargetPhaseSign
            };
        }

        /// <summary>
        /// Maps three service exceptions to InvalidOperationException. TaskNotSupportedException
        /// and CustomException are kept as inner exceptions under fixed messages, and
        /// CustomException is reported as a licensing problem. TaskFailedException passes on only
        /// its message. Any other exception goes through unchanged.
        /// </summary>
        private static ResultQuality TuneImageCorrectorExceptionHandler(Func<ResultQuality> action)
        {
            try
            {
                return action();
            }
            catch (TaskNotSupportedException notSupportedException)
            {
                throw new InvalidOperationException("Cannot connect to the image corrector service. " +
                                                    "Image corrector is probably not supported on this system or the service is not running.", notSupportedException);
            }
            catch (TaskFailedException taskFailedException)
            {
                throw new InvalidOperationException(taskFailedException.Message);
            }
            catch (CustomException customException)
            {
                throw new InvalidOperationException("Image corrector is not licensed.", customException);
            }
        }
        private static ITuneImageCorrector CreateImageCorrector(ICorrectorFactory factory)
        {
            return factory.GetCorrectorTuning().CreateTuneImageCorrector();
        }

    }
}
