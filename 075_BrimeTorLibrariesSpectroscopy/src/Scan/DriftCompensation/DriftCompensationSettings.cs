/*
 * Holds the optional drift scan area plus fixed constants; ConfidenceThreshold is the level below
 * which DriftCalculator.ApplyShift ignores a measured shift.
 */
using System.Drawing;

namespace BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation
{
    public class DriftCompensationSettings
    {
        public RectangleF? RectangleScanArea { get; }
        public DriftCompensationSettings(RectangleF? rectangleScanArea = null)
        {
            RectangleScanArea = rectangleScanArea;
        }
    }
    internal static class DriftCompensationConstants
    {
        public static double DwellTime => 1e-06;
        public static double ConfidenceThreshold => 0.5;
        public static string ShiftMeasureFilterConfigSection => "ShiftMeasureFilterSettings";
    }
}
