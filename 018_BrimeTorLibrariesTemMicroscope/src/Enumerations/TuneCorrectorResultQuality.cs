/*
 * Defines three quality strings as constants, lists them, and maps a string to display text. The
 * strings match ResultQuality, but the list order differs.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class TuneCorrectorResultQuality
    {
        public const string Bad = "Bad";
        public const string Good = "Good";
        public const string Improved = "Improved";

        /// <summary>
        /// Returns a new list ordered Bad, Good, Improved, unlike ResultQuality's Bad, Improved,
        /// Good, so positions in the two lists do not line up.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                Bad,
                Good,
                Improved
            };
        }

        /// <summary>
        /// Each known value returns itself; any unmatched string, including null, gives "Unknown
        /// value".
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case Bad:
                    return Bad;
                case Good:
                    return Good;
                case Improved:
                    return Improved;
                default:
                    return "Unknown value";
            }
        }
    }
}
