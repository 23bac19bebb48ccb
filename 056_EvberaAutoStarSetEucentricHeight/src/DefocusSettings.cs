/*
 * Plain settings holder for the defocus step: an iteration cap, a Z offset limit and a
 * magnification flag.
 */
namespace Evbera.AutoStar.SetEucentricHeightUsingBeamTilt
{
    public class DefocusSettings
    {
        public int MaximumNumberOfIterations { get; set; }
        public double MaximumAllowedEucentricOffsetInZ { get; set; }
        public bool MagnificationChangeAllowed { get; set; }
    }
}
