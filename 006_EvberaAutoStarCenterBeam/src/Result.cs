/*
 * Carries a quality rating, a misalignment distance and a message as plain settable properties.
 */
using Evbera.AutoStar.Common.Types;


namespace Evbera.AutoStar.CenterBeam
{
    public class Result
    {
        public ResultQuality Quality { get; set; }
        public double MisalignmentDistance { get; set; }
        public string Message { get; set; }
    }
}
