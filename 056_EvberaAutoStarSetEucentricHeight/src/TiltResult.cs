/*
 * Carries the outcome of the tilt step as a quality and a beam-to-objective-pole-axis angle.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.SetEucentricHeightUsingBeamTilt
{
    public class TiltResult
    {
        public ResultQuality Quality { get; set; }
        public double BeamToObjectivePoleAxisAngle { get; set; }
    }
}
