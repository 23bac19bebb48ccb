/*
 * Holds the three pixel-move method strings as constants, returns them as a list, and maps a
 * string to display text with a fallback for anything unmatched.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class MoveToPixelMethod
    {
        public const string Any = "Any";
        public const string Optics = "Optics";
        public const string Stage = "Stage";

        /// <summary>
        /// Returns a fresh list each call, Any then Optics then Stage, so callers may change it.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                Any,
                Optics,
                Stage
            };
        }

        /// <summary>
        /// Each known value returns itself, for example "Stage" gives "Stage"; "stage", "" or null
        /// yields "Unknown value".
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case Any:
                    return Any;
                case Optics:
                    return Optics;
                case Stage:
                    return Stage;
                default:
                    return "Unknown value";
            }
        }
    }
}
