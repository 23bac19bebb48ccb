using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the illumination mode.
    /// </summary>
    public static class IlluminationMode
    {
        /// <summary>
        /// Parallel.
        /// </summary>
        public const string Parallel = "Parallel";

        /// <summary>
        /// Probe.
        /// </summary>
        public const string Probe = "Probe";

        /// <summary>
        /// Probe large angle.
        /// </summary>
        public const string ProbeLargeAngle = "ProbeLargeAngle";

        /// <summary>
        /// C2Off.
        /// </summary>
        public const string C2Off = "C2Off";

        /// <summary>
        /// C3Off.
        /// </summary>
        public const string C3Off = "C3Off";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="IlluminationMode"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // A new list is built on every call, in the order of declaration. A constant added to
            // the class must also be listed here and in Explain.
            return new List<string>
            {
                Parallel,
                Probe,
                ProbeLargeAngle,
                C2Off,
                C3Off,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="IlluminationMode"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. "probe" or null returns "Unknown value", and
            // ProbeLargeAngle is matched only by its full text.
            switch (value)
            {
                case Parallel:
                    return "Parallel";
                case Probe:
                    return "Probe";
                case ProbeLargeAngle:
                    return "ProbeLargeAngle";
                case C2Off:
                    return "C2Off";
                case C3Off:
                    return "C3Off";
                default:
                    return "Unknown value";
            }
        }
    }
}
