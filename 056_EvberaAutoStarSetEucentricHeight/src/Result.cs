/*
 * Bundles an overall quality with the defocus and tilt sub-results and a text message.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.SetEucentricHeightUsingBeamTilt
{
    public class Result {
        public ResultQuality Quality { get; set; }
        public DefocusResult DefocusResult { get; set; }
        public TiltResult TiltResult { get; set; }
        public string Message { get; set; }
    }
}
