using System;
using Evbera.AutoStar.TuneImageCorrector;
using AttenuationType = BrimeTor.Upc.Interface.Enumerations.ImageCorrectorPhaseSign;

namespace BrimeTor.Upc.Implementation.Extensions
{
    public static class CorrectorConversionExtensions
    {
        /// <summary>
        /// Neg, Pos and Neutral map one-to-one; any other value throws instead of choosing a
        /// default sign.
        /// </summary>
        public static PctfTargetPhaseSignType Translate(this BrimeTor.Upc.Interface.Enumerations.ImageCorrectorPhaseSign phaseSign) =>
            phaseSign switch
            {
                AttenuationType.Neg => PctfTargetPhaseSignType.Negative,
                AttenuationType.Pos => PctfTargetPhaseSignType.Positive,
                AttenuationType.Neutral => PctfTargetPhaseSignType.Neutral,
                _ => throw new NotSupportedException($"Image corrector phase sign {phaseSign} is not supported")
            };
    }
}
