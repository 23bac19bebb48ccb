namespace Evbera.AutoStar.RotationCenterOnImage
{
    /// <summary>
    /// Class describing the settings of a RotationCenterOnImage run
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Cap on alignment iterations for one run.
        /// </summary>
        public int MaximumNumberOfIterations { get; set; }
        /// <summary>
        /// Limit on the beam-to-objective-pole axis angle, in the same units as
        /// Result.BeamToObjectivePoleAxisAngle.
        /// </summary>
        public double MaximumAllowedBeamToObjectivePoleAxisAngle { get; set; }
        public bool BeamDiameterChangeAllowed { get; set; }
        public bool StageMovementAllowed { get; set; }
        public bool CheckOnly { get; set; }
    }
}
