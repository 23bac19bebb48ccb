using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.StigmateBeam
{
    /// <summary>
    /// Class to package beam alignment results
    /// </summary>
    public class Result
    {
        /// <summary>
        /// Gets or sets the result quality
        /// </summary>
        public ResultQuality Quality { get; set; }

        /// <summary>
        /// Gets or sets the condenser astigmatism
        /// </summary>
        public double CondenserAstigmatism { get; set; }

        /// <summary>
        /// Gets or sets the result message
        /// </summary>
        public string Message { get; set; }
    }
}
