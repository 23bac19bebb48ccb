/*
 * Groups an iteration limit, a Z offset limit and three on/off switches; unset values stay at zero
 * or false.
 */
namespace Evbera.AutoStar.SetEucentricHeightUsingStageTilt
{
    public class Settings
    {
        public int MaximumNumberOfIterations { get; set; }
        public double MaximumAllowedEucentricOffsetInZ { get; set; }
        public bool BeamDiameterChangeAllowed { get; set; }
        public bool StageMovementAllowed { get; set; }
        public bool CheckOnly { get; set; }
    }
}
