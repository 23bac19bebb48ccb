/*
 * Holds the alignment options as settable properties: an iteration count, a Z misalignment
 * distance limit and four on/off flags.
 */
namespace Evbera.AutoStar.AlignBeamPivotPoints {
    public class Settings {
        public int MaximumNumberOfIterations { get; set; }
        public double MaximumAllowedMisalignmentDistanceInZ { get; set; }
        public bool PerpendicularCorrection { get; set; }
        public bool BeamDiameterChangeAllowed { get; set; }
        public bool StageMovementAllowed { get; set; }
        public bool CheckOnly { get; set; }
    }
}
