/*
 * Holds fixed default values for beam tilt auto focus. These are image size, exposure time, focus
 * method, limits on focus and astigmatism change, and at most 4 iterations. Auto stigmation and
 * the three-image method are off.
 */
using System.Xml.Serialization;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Defaults
{
    public static class BeamTiltAutoFocusDefaults
    {
        public static int Size => 1024;
        public static double ExposureTime => 1.0;
        public static string FocusMethod => "ObjectiveLens";
        public static bool AutoStigmate => false;
        public static bool UseThreeImageMethod => false;
        public static double MaximumFocusChange => 0.25e-6;
        public static int MaximumIterations => 4;
        public static double MaximumAstigmatismChange => 0.1e-6;
        public static double IterateToDefocus => 0.0;
    }
}
