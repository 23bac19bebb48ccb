/*
 * Holds three quality strings as constants, lists them, and maps a string to display text. The
 * strings equal those in ResultQuality, so values compare equal across both.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class OptiStemResultQuality
    {
        public const string Bad = "Bad";
        public const string Improved = "Improved";
        public const string Good = "Good";

        /// <summary>
        /// Builds a new list each call, ordered Bad, Improved, Good.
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
        /// Each known value returns itself; any other string, including null, gives "Unknown
        /// value".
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
