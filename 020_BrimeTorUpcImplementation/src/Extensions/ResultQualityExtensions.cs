using System;
using Evbera.AutoStar.Common.Types;
using ResultQuality = BrimeTor.Upc.Interface.Enumerations.ResultQuality;

namespace BrimeTor.Upc.Implementation.Extensions
{
    public static class ResultQualityExtensions
    {
        /// <summary>
        /// Each quality maps by name, Undefined included; any other value throws.
        /// </summary>
        public static ResultQuality ToResultQuality(this Evbera.AutoStar.Common.Types.ResultQuality resultQuality)
        {
            switch (resultQuality)
            {
                case Evbera.AutoStar.Common.Types.ResultQuality.Final: return ResultQuality.Final;
                case Evbera.AutoStar.Common.Types.ResultQuality.Undefined: return ResultQuality.Undefined;
                case Evbera.AutoStar.Common.Types.ResultQuality.Initial: return ResultQuality.Initial;
                default: throw new NotSupportedException($"Result quality {resultQuality} is not supported");
            }
        }
    }
}
