/*
 * Tunes the image corrector from ImageCorrectorParameters, whose fields may be null, and reports a
 * CorrectorResultQuality, with an ImageCorrectorAvailable flag alongside.
 */
using BrimeTor.Upc.Interfaces.Enumerations;
using BrimeTor.Upc.Interfaces.Structures;

namespace BrimeTor.Upc.Interfaces
{
    public interface IImageCorrectorTuning
    {
        bool ImageCorrectorAvailable { get; }

        CorrectorResultQuality TuneImageCorrector(ImageCorrectorParameters parameters);
    }
}
