/*
 * Settings holder for the tilt step: an iteration cap and an angle limit.
 */
namespace Evbera.AutoStar.SetEucentricHeightUsingBeamTilt
{
    public class TiltSettings
    {
        public int MaximumNumberOfIterations { get; set; }
        public double MaximumAllowedBeamToObjectivePoleAxisAngle { get; set; }
    }
}
