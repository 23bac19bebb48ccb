/*
 * Tunes the image corrector through the injected tuning service. Run replaces missing settings
 * with defaults, CreateUpcParameters turns them into the service's parameter object, and the
 * returned quality enum is converted to a string for the result. The class keeps only the service
 * reference, so each call is independent.
 */
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Upc.Interface;
using BrimeTor.Upc.Interface.Structures;
using BrimeTor.Servers.Implementation.Converters;

namespace BrimeTor.Servers.Implementation.AutoFunctions
{
    public class ImageCorrector : IImageCorrector
    {
        #region Constructors

        public ImageCorrector(IImageCorrectorTuning upcImageCorrectorTuning)
        {
            this.upcImageCorrectorTuning = upcImageCorrectorTuning;
        }
        #endregion

        #region Public Methods

        public RunImageCorrectorResults Run(RunImageCorrectorSettings settings)
        {
            // A null settings argument is replaced with a default instance so CreateUpcParameters
            // can read its properties without a null check.
            settings = settings ?? new RunImageCorrectorSettings();
            ImageCorrectorParameters upcParameters = CreateUpcParameters(settings);
            BrimeTor.Upc.Interface.Enumerations.ResultQuality result = upcImageCorrectorTuning.TuneImageCorrector(upcParameters);
            string resultQuality = EnumConverter.FromUpcResultQuality(result);
            return new RunImageCorrectorResults(resultQuality);   	
        } 
        #endregion

        #region Private Methods

       	private static ImageCorrectorParameters CreateUpcParameters(RunImageCorrectorSettings settings)
        {
            // The phase sign stays null unless the caller set one, so an unset target reaches the
            // service as null and never passes through the enum converter.
            BrimeTor.Upc.Interface.Enumerations.ImageCorrectorPhaseSign? phaseSign = null;

            if (settings.PhaseContrastTransferFunctionTargetPhaseSign != null)
            {
                phaseSign = EnumConverter.ToUpcImageCorrectorPhaseSign(settings.PhaseContrastTransferFunctionTargetPhaseSign);
            }

            return new ImageCorrectorParameters
            {
                GMaxInverse = settings.PhaseContrastTransferFunctionTargetGMaxInverse,
                TargetPhaseSign = phaseSign
            };
        }
        #endregion

        #region Data Members

        private readonly IImageCorrectorTuning upcImageCorrectorTuning;
        #endregion
    }
}
