using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the probe mode.
    /// </summary>
    public static class ProbeMode
    {
        /// <summary>
        /// Micro probe.
        /// </summary>
        public const string MicroProbe = "MicroProbe";

        /// <summary>
        /// Nano probe.
        /// </summary>
        public const string NanoProbe = "NanoProbe";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="ProbeMode"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // A new list is built on every call. Any new constant must also be added to Explain.
            return new List<string>
            {
                MicroProbe,
                NanoProbe,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="ProbeMode"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. Null or unlisted text returns "Unknown value".
            switch (value)
            {
                case MicroProbe:
                    return "MicroProbe";
                case NanoProbe:
                    return "NanoProbe";
                default:
                    return "Unknown value";
            }
        }
    }
}
