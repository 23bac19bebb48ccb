/*
 * Plain settable configuration holding a target position, an iteration limit, a maximum allowed
 * distance and three boolean flags, with no range checks here.
 */
using Evbera.AutoStar.Common.Types;


namespace Evbera.AutoStar.CenterBeam
{
    public class Settings
    {
        public Coordinate TargetPosition { get; set; }
        public int MaximumNumberOfIterations { get; set; }
        public double MaximumAllowedDistance { get; set; }
        public bool BeamDiameterChangeAllowed { get; set; }
        public bool StageMovementAllowed { get; set; }
        public bool CheckOnly { get; set; }
    }
}
