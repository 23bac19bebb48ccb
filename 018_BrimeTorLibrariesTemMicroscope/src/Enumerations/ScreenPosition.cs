using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the screen position.
    /// </summary>
    public static class ScreenPosition
    {
        /// <summary>
        /// Screen inserted.
        /// </summary>
        public const string Inserted = "Inserted";

        /// <summary>
        /// Screen retracted.
        /// </summary>
        public const string Retracted = "Retracted";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="ScreenPosition"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // A new list is built on every call. Inserted and Retracted use the same text as the
            // detector and beam stopper states.
            return new List<string>
            {
                Inserted,
                Retracted,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="ScreenPosition"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. Null or unlisted text returns "Unknown value".
            switch (value)
            {
                case Inserted:
                    return "Inserted";
                case Retracted:
                    return "Retracted";
                default:
                    return "Unknown value";
            }
        }
    }
}
