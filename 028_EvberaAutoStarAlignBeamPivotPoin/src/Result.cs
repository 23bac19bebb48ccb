/*
 * Holds an alignment outcome: a quality value, a message text, and a separate misalignment record
 * for each of the X and Y axes.
 */
using Evbera.AutoStar.Common.Types;

namespace Evbera.AutoStar.AlignBeamPivotPoints {
    public class Result {
        public ResultQuality Quality { get; set; }

        public PivotPointMisalignment PivotPointMisalignmentX { get; set; }

        public PivotPointMisalignment PivotPointMisalignmentY { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// Each axis record holds two Z distances, both doubles.
    /// </summary>
    public class PivotPointMisalignment {
        public double PivotPointDistanceInZ { get; set; }

        public double PerpendicularCorrectionDistanceInZ { get; set; }
    };
}
