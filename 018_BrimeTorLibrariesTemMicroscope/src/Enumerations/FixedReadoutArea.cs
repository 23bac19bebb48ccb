/*
 * Defines the three readout-area strings as constants, returns them as a list, and turns a string
 * into display text, with a fixed fallback for anything else.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class FixedReadoutArea
    {
        public const string Full = "Full";
        public const string Half = "Half";
        public const string Quarter = "Quarter";

        /// <summary>
        /// Builds a new list each call, Full then Half then Quarter, so callers may modify it
        /// without side effects.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                Full,
                Half,
                Quarter
            };
        }
        
        /// <summary>
        /// Each known value returns itself; any other string, including null or a different case,
        /// returns "Unknown value".
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case Full:
                    return Full;
                case Half:
                    return Half;
                case Quarter:
                    return Quarter;
                default:
                    return "Unknown value";
            }
        }
    }
}
