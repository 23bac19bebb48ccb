/*
 * Tunes the image corrector with the given parameters and reports the resulting quality.
 */
using BrimeTor.Upc.Interface.Enumerations;
using BrimeTor.Upc.Interface.Structures;

namespace BrimeTor.Upc.Interface
{
    public interface IImageCorrectorTuning
    {
        bool Available { get; }

        ResultQuality TuneImageCorrector(ImageCorrectorParameters parameters);
    }
}
