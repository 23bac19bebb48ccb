/*
 * Holds fixed default values for the objective auto stigmator. DefocusStep is the only negative
 * value, at -1.0e-6. The others set sizes, exposure time, a 10-iteration limit, and thresholds for
 * astigmatism and fit quality.
 */
using System.Xml.Serialization;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Defaults
{
    public static class ObjectiveAutoStigmatorDefaults
    {
        public static int Size => 1024;
        public static double ExposureTime => 1.0;
        public static int MaximumIterations => 10;
        public static double MaximumRemainingAstigmatism => 0.005e-6;
        public static double DefocusStep => -1.0e-6;
        public static double MaximumAnisotropy => 2.0;
        public static double MaximumAstigmatismFitError => 0.9;
        public static int TileSize => 512;
        public static bool IsThonRingMaskImageCrossedOutWhenFittingFails => true;
    }
}
