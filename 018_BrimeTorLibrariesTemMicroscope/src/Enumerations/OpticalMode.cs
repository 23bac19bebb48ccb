using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the optical mode.
    /// </summary>
    public static class OpticalMode
    {
        /// <summary>
        /// TEM.
        /// </summary>
        public const string Tem = "Tem";

        /// <summary>
        /// STEM.
        /// </summary>
        public const string Stem = "Stem";
        

        /// <summary>
        /// Returns a list of all constant members of the <see cref="OpticalMode"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // A new list is built on every call, so callers may change it without affecting anyone
            // else. A constant added to the class must also be added here and in Explain.
            return new List<string>
            {
                Tem,
                Stem,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="OpticalMode"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. Explain returns the member's name, and "tem"
            // or null gives "Unknown value".
            switch (value)
            {
                case Tem:
                    return "Tem";
                case Stem:
                    return "Stem";
                default:
                    return "Unknown value";
            }
        }
    }
}
