using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the exposure time type.
    /// </summary>
    public static class ExposureTimeType
    {
        /// <summary>
        /// Real time.
        /// </summary>
        public const string RealTime = "RealTime";

        /// <summary>
        /// Live time.
        /// </summary>
        public const string LiveTime = "LiveTime";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="ExposureTimeType"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // A new list is built on every call. Any new constant must also be added to Explain.
            return new List<string>
            {
                RealTime,
                LiveTime,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="ExposureTimeType"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. Null or unlisted text returns "Unknown value".
            switch (value)
            {
                case RealTime:
                    return "RealTime";
                case LiveTime:
                    return "LiveTime";

                default:
                    return "Unknown value";
            }
        }
    }
}
