/*
 * Keeps the two coordinate-system strings as constants, returns both as a list, and maps a string
 * to display text with a fallback.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class RegionCoordinateSystem
    {
        public const string Pixels = "Pixels";
        public const string Relative = "Relative";

        /// <summary>
        /// A new two-item list on each call, Pixels first.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                Pixels,
                Relative
            };
        }

        /// <summary>
        /// Exact match only: "Relative" returns "Relative", while "relative" or null returns
        /// "Unknown value".
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case Pixels:
                    return Pixels;
                case Relative:
                    return Relative;
                default:
                    return "Unknown value";
            }
        }
    }
}
