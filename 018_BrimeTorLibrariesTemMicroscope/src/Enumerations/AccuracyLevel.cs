/*
 * Holds the accepted accuracy strings as constants, hands them all out as a list, and maps a
 * string back to its display text.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class AccuracyLevel
    {
        public const string Coarse = "Coarse";
        public const string Fine = "Fine";
        public const string UltraFine = "UltraFine";

        /// <summary>
        /// Builds a new list on every call, in declaration order, so a caller can change it without
        /// affecting later calls.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                Coarse,
                Fine,
                UltraFine
            };
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "fine" or null falls to default and returns
        /// "Unknown value"; each known value returns itself.
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case Coarse:
                    return Coarse;
                case Fine:
                    return Fine;
                case UltraFine:
                    return UltraFine;
                default:
                    return "Unknown value";
            }
        }
    }
}
