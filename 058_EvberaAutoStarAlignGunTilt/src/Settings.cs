namespace Evbera.AutoStar.AlignGunTilt
{
    /// <summary>
    /// This class contains all settings that are necessary to perform the automation task.
    /// Each field will be contain the setting that will be used for a specific behavior.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Maximum number of iterations.
        /// </summary>
        public int MaximumNumberOfIterations { get; set; }

        /// <summary>
        /// Gun tilt precision.
        /// </summary>
        public double GunTiltPrecision { get; set; }

        /// <summary>
        /// Indicates whether Beam Diameter change is allowed.
        /// </summary>
        public bool BeamDiameterChangeAllowed { get; set; }

        /// <summary>
        /// Indicates whether Stage movements are allowed.
        /// </summary>
        public bool StageMovementAllowed { get; set; }

        /// <summary>
        /// Indicates whether check only is allowed.
        /// </summary>
        public bool CheckOnly { get; set; }
    }
}
