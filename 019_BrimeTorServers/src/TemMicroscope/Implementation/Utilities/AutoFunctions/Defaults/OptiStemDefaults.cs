/*
 * Holds fixed defaults for OptiStem: a method string, a 0.4e-6 dwell time and two cutoff frequency
 * values.
 */
using System.Xml.Serialization;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.AutoFunctions.Defaults
{
    public static class OptiStemDefaults
    {
        public static string Method => "C1A1";
        public static double DwellTime => 0.4e-6;
        public static int CutoffRelativeFrequency => 4;
        public static double CutoffSpatialFrequency => 2.85e9;
    }
}
