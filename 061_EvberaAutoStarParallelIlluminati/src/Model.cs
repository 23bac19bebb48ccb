using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.ParallelIllumination
{
    /// <summary>
    /// Result of the Parallel Illumination routine.
    /// </summary>
    public class Result
    {
        /// <summary>
        /// Quality of the Parallel Illumination alignment.
        /// </summary>
        public ResultQuality Quality { get; set; }
        
        /// <summary>
        /// Convergence Angle achieved during the Parallel Illumination routine (radian).
        /// </summary>
        public double ConvergenceAngle { get; set; }

        /// <summary>
        /// Deviation of the achieved convergence angle from the target convergence angle (radian).
        /// </summary>
        public double ConvergenceAngleDeviation { get; set; }

        /// <summary>
        /// Message that the Parallel Illumination routine wants to tell the user.
        /// </summary>
        public string Message { get; set; }
    }

    /// <summary>
    /// Class which describes the execution settings for the parallel illumination routine
    /// </summary>
    public class Settings
    {   
        /// <summary>
        /// Target convergence angle (radian).
        /// </summary>
        public double ConvergenceAngle { get; set; }

        /// <summary>
        /// Maximum number of iterations.
        /// </summary>
        public int MaximumNumberOfIterations { get; set; }

        /// <summary>
        /// Tolerance from the target convergence angle allowed (radian).
        /// </summary>
        public double ConvergenceAngleTolerance { get; set; }

        /// <summary>
        /// Indicates if use of stage movement is allowed during routine execution.
        /// </summary>
        public bool StageMovementAllowed { get; set; }

        /// <summary>
        /// Indicates if ONLY checks (no modification, alignment, or execution will take place).
        /// </summary>
        public bool CheckOnly { get; set; }
    }
}
