namespace Evbera.AutoStar.AlignGunTilt
{
    using Evbera.AutoStar.Common.Types;

    /// <summary>
    /// This class represents the result of GUN TILT alignment
    /// </summary>
    public class Result
    {
        /// <summary>
        /// Overall quality of the alignment, using the shared ResultQuality scale from the common
        /// types.
        /// </summary>
        public ResultQuality Quality { get; set; }

        /// <summary>
        /// Gun tilt misalignment that remains after the task finishes.
        /// </summary>
        public double GunTiltMisalignment { get; set; }

        public string Message { get; set; }
    }
}
