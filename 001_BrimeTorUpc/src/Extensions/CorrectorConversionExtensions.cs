using Evbera.AutoStar.Common.Types;
using Evbera.AutoStar.TuneImageCorrector_Unpublished;

using BrimeTor.Upc.Interfaces.Enumerations;

using Sky.Exceptions;

using System;

namespace BrimeTor.Upc.Extensions
{
    /// <summary>
    /// Maps image corrector phase signs and tuning qualities to the corrector's own enumerations.
    /// </summary>
    public static class CorrectorConversionExtensions
    {
        public static PctfTargetPhaseSignType Translate(this ImageCorrectorPhaseSign phaseSign)
        {
            switch (phaseSign)
            {
                case ImageCorrectorPhaseSign.Positive:
                    return PctfTargetPhaseSignType.POSITIVE_PHASE;
                case ImageCorrectorPhaseSign.Negative:
                    return PctfTargetPhaseSignType.NEGATIVE_PHASE;
                case ImageCorrectorPhaseSign.Abs:
                    return PctfTargetPhaseSignType.ABS_PHASE;
                default:
                    throw new NotSupportedException($"Image corrector phase sign {phaseSign} is not supported");
            }
        }

        /// <summary>
        /// Any quality outside these three throws, so a new library value must be added here before
        /// use.
        /// </summary>
        public static CorrectorResultQuality Translate(this ResultQuality tuningResult)
        {
            switch (tuningResult)
            {
                case ResultQuality.UsedButNotOptimal:
                    return CorrectorResultQuality.UsedButNotOptimal;
                case ResultQuality.Unknown:
                    return CorrectorResultQuality.Unknown;
                case ResultQuality.Unusable:
                    return CorrectorResultQuality.Unusable;
                default:
                    throw new NotSupportedException($"Image corrector result {tuningResult} is not supported");
            }
        }
    }
}
