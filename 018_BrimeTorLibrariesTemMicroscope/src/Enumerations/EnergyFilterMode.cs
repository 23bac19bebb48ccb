/*
 * Holds the two filter-mode strings as constants, returns both as a list, and maps a string to
 * display text with a fallback for unknown input.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class EnergyFilterMode
    {
        public const string Imaging = "Imaging";
        public const string EELS = "EELS";

        /// <summary>
        /// A fresh two-item list on each call, in declaration order.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                Imaging,
                EELS
            };
        }

        /// <summary>
        /// Exact, case-sensitive match: "EELS" returns "EELS", while "eels" or null returns
        /// "Unknown value".
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case Imaging:
                    return Imaging;
                case EELS:
                    return EELS;
                default:
                    return "Unknown value";
            }
        }
    }
}
