/*
 * Defines the three method strings as constants, returns them as a list, and maps a string back to
 * display text, falling back on a fixed message.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class OptiStemMethod
    {
        public const string C1 = "C1";
        public const string C1A1 = "C1A1";
        public const string B2A2 = "B2A2";

        /// <summary>
        /// A new list on every call, in declaration order, so edits by a caller stay local.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                C1,
                C1A1,
                B2A2
            };
        }

        /// <summary>
        /// Case-sensitive exact match: "C1A1" returns "C1A1", while "c1a1" or null returns "Unknown
        /// value".
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case C1:
                    return C1;
                case C1A1:
                    return C1A1;
                case B2A2:
                    return B2A2;
                default:
                    return "Unknown value";
            }
        }
    }
}
