using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the stage axis.
    /// </summary>
    public static class StageAxis
    {
        /// <summary>
        /// X axis.
        /// </summary>
        public const string X = "X";

        /// <summary>
        /// Y axis.
        /// </summary>
        public const string Y = "Y";

        /// <summary>
        /// Z axis.
        /// </summary>
        public const string Z = "Z";

        /// <summary>
        /// X tilt.
        /// </summary>
        public const string A = "A";

        /// <summary>
        /// Y tilt.
        /// </summary>
        public const string B = "B";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="StageAxis"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // The order is X, Y, Z, A, B. A and B are the tilts about X and Y. A new list is built
            // on every call.
            return new List<string>
            {
                X, Y, Z, A, B
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="StageAxis"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive, so "x" or "a" returns "Unknown value".
            switch (value)
            {
                case X:
                    return "X";
                case Y:
                    return "Y";
                case Z:
                    return "Z";
                case A:
                    return "A";
                case B:
                    return "B";
                default:
                    return "Unknown value";
            }
        }
    }
}
