using System;
using Evbera.AutoStar.TuneImageCorrector_Unpublished;
using AttenuationType = BrimeTor.Upc.Interface.Enumerations.ImageCorrectorPhaseSign;

namespace BrimeTor.Upc.Implementation.Extensions
{
    public static class CorrectorConversionExtensions
    {
        /// <summary>
        /// Negative, Positive and Zero map one-to-one; any other value throws instead of choosing a
        /// default sign.
        /// </summary>
        public static PctfTargetPhaseSignType Translate(this BrimeTor.Upc.Interface.Enumerations.ImageCorrectorPhaseSign phaseSign) =>
            phaseSign switch
            {
                AttenuationType.Negative => PctfTargetPhaseSignType.Negative,
                AttenuationType.Positive => PctfTargetPhaseSignType.Positive,
                AttenuationType.Zero => PctfTargetPhaseSignType.Zero,
                _ => throw new NotSupportedException($"Image corrector phase sign {phaseSign} is not supported")
            };
    }
}
