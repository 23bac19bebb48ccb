using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the EDS detector type.
    /// </summary>
    public static class EdsDetectorType
    {
        /// <summary>
        /// DualX.
        /// </summary>
        public const string DualX = "DualX";

        /// <summary>
        /// SuperX.
        /// </summary>
        public const string SuperX = "SuperX";

        /// <summary>
        /// UltraX.   
        /// </summary>
        public const string UltraX = "UltraX";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="EdsDetectorType"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // A new list is built on every call. A constant added to the class must also be listed
            // here and in Explain.
            return new List<string>
            {
                DualX,
                SuperX,
                UltraX,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="EdsDetectorType"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. "superx" or null returns "Unknown value".
            switch (value)
            {
                case DualX:
                    return "DualX";
                case SuperX:
                    return "SuperX";
                case UltraX:
                    return "UltraX";
                default:
                    return "Unknown value";
            }
        }
    }
}
