using Evbera.AutoStar.Common.Types;


namespace Evbera.AutoStar.RotationCenterOnImage
{
    /// <summary>
    /// Class describing the results from a RotationCenterOnImage run
    /// </summary>
    public class Result
    {
        /// <summary>
        /// Quality measure of the rotation alignment
        /// </summary>
        public ResultQuality Quality { get; set; }
        /// <summary>
        /// Average of all angles between objective pole axis and beam axis
        /// among all runs that were of good quality.
        /// </summary>
        public double BeamToObjectivePoleAxisAngle { get; set; }
        /// <summary>
        /// Additional message that might not have been in the task begin text
        /// </summary>
        public string Message { get; set; }
    }
}
