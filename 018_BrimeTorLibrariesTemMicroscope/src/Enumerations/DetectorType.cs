using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the detector type.
    /// </summary>
    public static class DetectorType
    {
        /// <summary>
        /// BF.
        /// </summary>
        public const string BF = "BF";

        /// <summary>
        /// DF2.
        /// </summary>
        public const string DF2 = "DF2";

        /// <summary>
        /// DF4.
        /// </summary>
        public const string DF4 = "DF4";

        /// <summary>
        /// HAADF.
        /// </summary>
        public const string HAADF = "HAADF";

        /// <summary>
        /// BFS.
        /// </summary>
        public const string BFS = "BF-S";

        /// <summary>
        /// DFS.
        /// </summary>
        public const string DFS = "DF-S";

        
        /// <summary>
        /// Returns a list of all constant members of the <see cref="DetectorType"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // BFS and DFS hold the hyphenated values "BF-S" and "DF-S". A new list is built on
            // every call.
            return new List<string>
            {
                BF,
                DF2,
                DF4,
                HAADF,
                BFS,
                DFS,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="DetectorType"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Explain returns the member name, not the value.
            switch (value)
            {
                case BF:
                    return "BF";
                case DF2:
                    return "DF2";
                case DF4:
                    return "DF4";
                case HAADF:
                    return "HAADF";
                // "BF-S" explains as "BFS". Passing "BFS" itself returns "Unknown value".
                case BFS:
                    return "BFS";
                case DFS:
                    return "DFS";
                default:
                    return "Unknown value";
            }
        }
    }
}
