using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.AlignDiffractionShift
{
    /// <summary>
    /// Result of doing an alignment of the diffraction center.
    /// </summary>
    public class Result
    {
        /// <summary>
        /// Quality of the algorithm result (how well it did or what message the algorithm is returning if it failed). 
        /// </summary>
        public ResultQuality Quality { get; set; }

        /// <summary>
        /// Amount of the misalignment between target position and maximum of the mean beam intensity
        /// </summary>
        public double MisalignmentAngularDistance { get; set; }

        /// <summary>
        /// Message to the user when the task fails. The message shall appear in task log.
        /// </summary>
        public string Message { get; set; }
    }
}
