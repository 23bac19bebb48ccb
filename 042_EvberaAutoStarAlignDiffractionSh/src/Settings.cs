using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.AlignDiffractionShift
{
    /// <summary>
    /// Settings:
    /// ■ The target position — center of field of view shall be sufficient
    /// ■ The number of maximum iteration (‘step count’, ‘screen preset-capture cycle’, …)
    /// ■ The maximum allowed angular distance of the misalignment
    /// ■ True if the beam diameter change is possible through software control (probably not)
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// The target position — center of field of view shall be sufficient
        /// </summary>
        public Coordinate TargetPosition { get; set; }
        
        /// <summary>
        /// Specify maximum number of iterations each algorithm shall perform when determining diffraction shift
        /// </summary>
        public int MaximumNumberOfIterations { get; set; }

        /// <summary>
        /// The maximum allowed angular distance of the misalignment
        /// </summary>
        public double MaximumAllowedAngularDistance { get; set; }

        /// <summary>
        /// True if the beam diameter change is possible through software control (probably not)
        /// </summary>
        public bool BeamDiameterChangeAllowed { get; set; }

        /// <summary>
        /// True if the algorithm may change magnification while aligning; no value is given here,
        /// so an unset flag stays false.
        /// </summary>
        public bool MagnificationChangeAllowed { get; set; }

        /// <summary>
        /// When true, the task is expected to measure and report the misalignment without moving
        /// the diffraction shift.
        /// </summary>
        public bool CheckOnly { get; set; }
    }
}
