/*
 * Defines three quality strings as constants, returns them as a list, and maps a string to display
 * text. The same strings appear in OptiStemResultQuality and TuneCorrectorResultQuality.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class ResultQuality
    {
        public const string Bad = "Bad";
        public const string Improved = "Improved";
        public const string Good = "Good";

        /// <summary>
        /// Returns a new list each call in the order Bad, Improved, Good.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                Bad,
                Improved,
                Good
            };
        }

        /// <summary>
        /// Each known value returns itself; unmatched input, including null or a different case,
        /// gives "Unknown value".
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case Bad:
                    return Bad;
                case Improved:
                    return Improved;
                case Good:
                    return Good;
                default:
                    return "Unknown value";
            }
        }
    }
}
