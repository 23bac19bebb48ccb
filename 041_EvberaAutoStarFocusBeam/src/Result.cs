/*
 * Holds one focus-beam outcome: a quality grade, a beam diameter with its deviation, and a text
 * message.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.FocusBeam
{
    public class Result
    {
        public ResultQuality Quality { get; set; }

        public double BeamDiameter { get; set; }

        public double BeamDiameterDeviation { get; set; }

        public string Message { get; set; }
    }
}
