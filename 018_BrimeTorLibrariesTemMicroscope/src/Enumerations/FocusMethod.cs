/*
 * Keeps the two focus-method strings as constants, lists them, and maps a stored string to display
 * text that may differ from it.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class FocusMethod
    {
        public const string ObjectiveLens = "ObjectiveLens";
        /// <summary>
        /// Stored with an underscore; Explain shows it without one.
        /// </summary>
        public const string StageZ = "Stage_Z";

        /// <summary>
        /// A new list on each call, holding the stored forms, so "Stage_Z" keeps its underscore.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                ObjectiveLens,
                StageZ
            };
        }

        /// <summary>
        /// Example: "Stage_Z" returns "StageZ", but "StageZ" itself returns "Unknown value".
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case ObjectiveLens:
                    return ObjectiveLens;
                case StageZ:
                    return "StageZ";
                default:
                    return "Unknown value";
            }
        }
    }
}
