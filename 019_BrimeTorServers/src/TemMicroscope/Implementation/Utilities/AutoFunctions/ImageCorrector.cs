using Rendario.Applications.AutoFunctions.BusinessLogic.Datamodel;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using UpcIImageCorrectorTuning = BrimeTor.Upc.Interfaces.IImageCorrectorTuning;
using UpcImageCorrectorParameters = BrimeTor.Upc.Interfaces.Structures.ImageCorrectorParameters;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions
{
    /// <summary>
    /// Implements BrimeTor functions for tuning the imaging system executed on the TEM server.
    /// </summary>
    public class ImageCorrector : IImageCorrector
    {
        private readonly UpcIImageCorrectorTuning upcImageCorrectorTuning;

        /// <summary>
        /// Creates a new instance of the ImageCorrector class.
        /// </summary>
        /// <param name="upcImageCorrectorTuning">The UPC IImageCorrectorTuning implementation.</param>
        public ImageCorrector(UpcIImageCorrectorTuning upcImageCorrectorTuning)
        {
            this.upcImageCorrectorTuning = upcImageCorrectorTuning;
        }

        /// <summary>
        /// Runs the image corrector tuning with the provided parameters.
        /// </summary>
        /// <param name="settings">The function settings.</param>
        /// <returns>The function results.</returns>
        public TuneImageCorrectorResults Run(TuneImageCorrectorSettings settings)
        {
            // Null settings are replaced with default ones, so the UPC tuning still runs.
            settings ??= new TuneImageCorrectorSettings();
            UpcImageCorrectorParameters parameters = CreateUpcParameters(settings);
            var corrector = upcImageCorrectorTuning.TuneImageCorrector(parameters);
            var quality = corrector.FromUpcCorrectorQuality();

            return new TuneImageCorrectorResults(quality);
        }

        private static UpcImageCorrectorParameters CreateUpcParameters(TuneImageCorrectorSettings settings)
        {
            // A missing phase sign stays null instead of taking a default value.
            var targetPhaseSign = settings.PhaseContrastTransferFunctionTargetPhaseSign?.ToUpcImageCorrectorPhaseSign();

            return new UpcImageCorrectorParameters
            {
                GMaxInverse = settings.PhaseContrastTransferFunctionTargetGMaxInverse,
                TargetPhaseSign = targetPhaseSign
            };
        }
    }
}
