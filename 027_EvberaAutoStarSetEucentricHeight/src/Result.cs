/*
 * Carries a quality rating, an eucentric offset in Z and a message, all freely settable.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.SetEucentricHeightUsingStageTilt
{
    public class Result
    {
        public ResultQuality Quality { get; set; }
        public double EucentricOffsetInZ { get; set; }
        public string Message { get; set; }
    }
}
