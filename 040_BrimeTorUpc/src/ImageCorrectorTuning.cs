/*
 * Reports an image corrector as present and answers every tuning request with Good quality,
 * whatever the parameters.
 */
using BrimeTor.Upc.Interfaces;
using BrimeTor.Upc.Interfaces.Enumerations;
using BrimeTor.Upc.Interfaces.Structures;

namespace BrimeTor.Upc
{
    public class ImageCorrectorTuning : IImageCorrectorTuning
    {
        public bool ImageCorrectorAvailable => true;

        public CorrectorResultQuality TuneImageCorrector(ImageCorrectorParameters parameters) =>
            CorrectorResultQuality.Good;
    }
}
