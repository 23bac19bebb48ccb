/*
 * Carries the outcome of the defocus step as a quality and a Z offset.
 */
using Evbera.AutoStar.Common.Types;
 
namespace Evbera.AutoStar.SetEucentricHeightUsingBeamTilt
{
    public class DefocusResult {
        public ResultQuality Quality { get; set; }
        public double EucentricOffsetInZ { get; set; }
    }
}
