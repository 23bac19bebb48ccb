/*
 * Plain data holder for an outcome: quality rating, final beam diameter, screen current and a text
 * message.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.FindBeam
{
    public class Result
    {
        public ResultQuality Quality { get; set; }
        public double FinalBeamDiameter { get; set; }

        public double ScreenCurrent { get; set; }

        public string Message { get; set; }
    }
}
