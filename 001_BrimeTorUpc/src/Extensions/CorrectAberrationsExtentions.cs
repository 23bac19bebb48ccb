/*
 * Maps the quality of a first- or second-order aberration tuning result onto
 * CorrectAberrationsResult. Both ParseResult overloads reject Unknown quality first and then share
 * the private ConvertResult switch, so a new quality value needs handling only there.
 */
using Evbera.AutoStar.Common.Types;
using Evbera.AutoStar.TuneFirstOrderAberrations;
using Evbera.AutoStar.TuneSecondOrderAberrations;

using BrimeTor.Upc.Interfaces.Enumerations;

using System;

namespace BrimeTor.Upc.Extensions
{
    public static class CorrectAberrationsExtentions
    {
        public static CorrectAberrationsResult ParseResult(this Evbera.AutoStar.TuneSecondOrderAberrations.Result result)
        {
            // Unknown is reported as a failed operation that carries the result's own message,
            // rather than as an unsupported value.
            if (result.Quality == ResultQuality.Unknown)
            {
                throw new InvalidOperationException(result.Message);
            }

            return result.Quality.ConvertResult();
        }

        public static CorrectAberrationsResult ParseResult(this Evbera.AutoStar.TuneFirstOrderAberrations.Result result)
        {
            if (result.Quality == ResultQuality.Unknown)
            {
                throw new InvalidOperationException(result.Message);
            }

            return result.Quality.ConvertResult();
        }

        private static CorrectAberrationsResult ConvertResult(this ResultQuality quality)
        {
            // Final becomes Good, Unusable becomes Bad and UsedButNotOptimal becomes Improved;
            // Unknown never reaches here from ParseResult, and any other value throws.
            switch (quality)
            {
                case ResultQuality.Final:
                    return CorrectAberrationsResult.Good;
                case ResultQuality.Unusable:
                    return CorrectAberrationsResult.Bad;
                case ResultQuality.UsedButNotOptimal:
                    return CorrectAberrationsResult.Improved;
                default:
                    throw new NotSupportedException($"Result quality {quality} is not supported");
            }
        }
    }
}
