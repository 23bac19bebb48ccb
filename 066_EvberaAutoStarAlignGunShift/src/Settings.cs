/*
 * Holds plain mutable options: an iteration cap, a maximum allowed distance and three flags, with
 * no range validation.
 */
namespace Evbera.AutoStar.AlignGunShift {
    public class Settings {
        public int    MaximumNumberOfIterations { get; set; }
        public double MaximumAllowedDistance { get; set; }
        public bool   BeamDiameterChangeAllowed { get; set; }
        public bool   StageMovementAllowed { get; set; }

        public bool CheckOnly { get; set; }

    }
}
