/*
 * Translates image corrector phase signs and tuning result qualities into this project's
 * enumerations, one case at a time, and throws NotSupportedException for any value without a
 * matching case.
 */
using Evbera.AutoStar.Common.Types;
using Evbera.AutoStar.TuneImageCorrector_Unpublished;

using BrimeTor.Upc.Interfaces.Enumerations;

using Sky.Exceptions;

using System;

namespace BrimeTor.Upc.Extensions
{
    public static class CorrectorConversionExtensions
    {
        public static PctfTargetPhaseSignType Translate(this ImageCorrectorPhaseSign phaseSign)
        {
            // Positive, Negative and Zero map by name onto PctfTargetPhaseSignType.
            switch (phaseSign)
            {
                case ImageCorrectorPhaseSign.Positive:
                    return PctfTargetPhaseSignType.Positive;
                case ImageCorrectorPhaseSign.Negative:
                    return PctfTargetPhaseSignType.Negative;
                case ImageCorrectorPhaseSign.Zero:
                    return PctfTargetPhaseSignType.Zero;
                default:
                    throw new NotSupportedException($"Image corrector phase sign {phaseSign} is not supported");
            }
        }

        public static CorrectorResultQuality Translate(this ResultQuality tuningResult)
        {
            // Unknown has no case here, so it throws NotSupportedException; ParseResult instead
            // raises InvalidOperationException with the result's message for Unknown.
            switch (tuningResult)
            {
                case ResultQuality.UsedButNotOptimal:
                    return CorrectorResultQuality.Improved;
                case ResultQuality.Final:
                    return CorrectorResultQuality.Good;
                case ResultQuality.Unusable:
                    return CorrectorResultQuality.Bad;
                default:
                    throw new NotSupportedException($"Image corrector result {tuningResult} is not supported");
            }
        }
    }
}
