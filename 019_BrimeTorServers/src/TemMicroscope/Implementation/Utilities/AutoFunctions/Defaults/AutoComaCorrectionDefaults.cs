/*
 * Holds fixed default values for automatic coma correction: image and tile sizes, exposure time,
 * iteration limit, error and fit thresholds, and flags. Remaining coma, defocus and astigmatism
 * limits use e-6 form, so 0.5e-6 equals 0.0000005.
 */
using System.Xml.Serialization;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Defaults
{
    public static class AutoComaCorrectionDefaults
    {
        public static int Size => 1024;
        public static double ExposureTime => 1.0;
        public static int MaximumIterations => 10;
        public static double MaximumRemainingComaError => 0.5e-6;
        public static double MaximumRemainingDefocusError => 0.05e-6;
        public static double MaximumRemainingAstigmatism => 0.005e-6;
        public static double MaximumAnisotropy => 2.0;
        public static double MaximumAstigmatismFitError => 0.9;
        public static double MaximumDefocusFitError => 0.2;
        public static int TileSize => 512;
        public static bool IsThonRingMaskImageCrossedOutWhenFittingFails => true;
        /// <summary>
        /// Focus adjustment and astigmatism correction are both off by default.
        /// </summary>
        public static bool AdjustFocus => false;
        public static bool CorrectAstigmatism => false;
    }
}
