// Defines Result which contains result information

using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.TuneSecondOrderAberrations {
    /// <summary>
    /// Contains the result data from TuneSecondOrderAberrations.
    /// </summary>
    public class Result {

        /// <summary>
        /// The quality of the result.
        /// </summary>
        public ResultQuality Quality { get; set; }

        /// <summary>
        /// The message of the result.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// The error code of the result.
        /// </summary>
        public int ErrorCode { get; set; }
    }
}
