/*
 * Turns the result of a first- or second-order aberration tuning into the UPC result quality, and
 * treats an undefined quality as a failure.
 */
using System;
using Evbera.AutoStar.Common.Types;

namespace BrimeTor.Upc.Implementation.Extensions
{
    public static class CorrectAberrationsExtentions
    {
        public static Interface.Enumerations.ResultQuality ParseResult(this Evbera.AutoStar.TuneSecondOrderAberrations.Result result)
        {
            // Undefined throws with the result's own message. So Bad, which ToResultQuality gives
            // for Undefined, never comes out of these methods.
            if (result.Quality == ResultQuality.Undefined)
            {
                throw new InvalidOperationException(result.Message);
            }

            return result.Quality.ToResultQuality();
        }

        public static Interface.Enumerations.ResultQuality ParseResult(this Evbera.AutoStar.TuneFirstOrderAberrations.Result result)
        {
            if (result.Quality == ResultQuality.Undefined)
            {
                throw new InvalidOperationException(result.Message);
            }

            return result.Quality.ToResultQuality();
        }
    }
}
