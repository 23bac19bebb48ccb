/*
 * Holds fixed STEM auto focus defaults: 1024 image size, 1.0e-6 dwell time and coarse accuracy.
 * Auto stigmation and the beam blanker reset are both off.
 */
using System.Xml.Serialization;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Defaults
{
    public static class StemAutoFocusDefaults
    {
        public static int Size => 1024;
        public static double DwellTime => 1.0e-6;
        public static bool AutoStigmate => false;
        public static string AccuracyLevel => "Coarse";
        public static bool ResetBeamBlankerAfterwards => false;
    }
}
