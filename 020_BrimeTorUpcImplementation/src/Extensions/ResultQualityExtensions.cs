/*
 * Maps the AutoStar result quality onto the UPC result quality enumeration.
 */
using System;
using Evbera.AutoStar.Common.Types;
using ResultQuality = BrimeTor.Upc.Interface.Enumerations.ResultQuality;

namespace BrimeTor.Upc.Implementation.Extensions
{
    public static class ResultQualityExtensions
    {
        /// <summary>
        /// Final maps to Good, Initial to Improved and Undefined to Bad; any other value throws.
        /// </summary>
        public static ResultQuality ToResultQuality(this Evbera.AutoStar.Common.Types.ResultQuality resultQuality)
        {
            // The local alias makes ResultQuality mean the UPC enum in this file, so the AutoStar
            // values must be written with their full namespace.
            switch (resultQuality)
            {
                case Evbera.AutoStar.Common.Types.ResultQuality.Final: return ResultQuality.Good;
                case Evbera.AutoStar.Common.Types.ResultQuality.Undefined: return ResultQuality.Bad;
                case Evbera.AutoStar.Common.Types.ResultQuality.Initial: return ResultQuality.Improved;
                default: throw new NotSupportedException($"Result quality {resultQuality} is not supported");
            }
        }
    }
}
