/*
 * Holds three sign strings as constants, returns them as a list, and maps a string to display
 * text. Zero is an ordinary string member like the other two.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class RunImageCorrectorTargetPhaseSignType
    {
        public const string Positive = "Positive";
        public const string Zero = "Zero";
        public const string Negative = "Negative";

        /// <summary>
        /// Builds a fresh list each call, Positive, Zero, Negative, so callers can change it
        /// safely.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                Positive,
                Zero,
                Negative
            };
        }

        /// <summary>
        /// Each known sign returns itself, for example "Zero" gives "Zero"; "zero", "" or null
        /// yields "Unknown value".
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case Positive:
                    return Positive;
                case Zero:
                    return Zero;
                case Negative:
                    return Negative;
                default:
                    return "Unknown value";
            }
        }
    }
}
