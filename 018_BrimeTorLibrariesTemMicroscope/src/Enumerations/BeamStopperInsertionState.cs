using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the beam stopper insertion state.
    /// </summary>
    public static class BeamStopperInsertionState
    {
        /// <summary>
        /// Beam stopper inserted.
        /// </summary>
        public const string Inserted = "Inserted";

        /// <summary>
        /// Beam stopper half inserted.
        /// </summary>
        public const string HalfInserted = "HalfInserted";

        /// <summary>
        /// Beam stopper retracted.
        /// </summary>
        public const string Retracted = "Retracted";

        /// <summary>
        /// Beam stopper is busy.
        /// </summary>
        public const string Busy = "Busy";

        /// <summary>
        /// Beam stopper state is unknown.
        /// </summary>
        public const string Unknown = "Unknown";
       

        /// <summary>
        /// Returns a list of all constant members of the <see cref="BeamStopperInsertionState"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // Unknown and Busy are listed states, so they appear among the valid items. Inserted
            // and Retracted share text with ScreenPosition and DetectorInsertionState.
            return new List<string>
            {
                Inserted,
                HalfInserted,
                Retracted,
                Busy,
                Unknown
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="BeamStopperInsertionState"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. Null goes to the default branch.
            switch (value)
            {
                case Inserted:
                    return "Inserted";
                case HalfInserted:
                    return "HalfInserted";
                case Retracted:
                    return "Retracted";
                case Busy:
                    return "Busy";
                // Explain("Unknown") returns "Unknown", while unrecognised text returns "Unknown
                // value". Callers must compare the full text to tell these apart.
                case Unknown:
                    return "Unknown";
                default:
                    return "Unknown value";
            }
        }
    }
}
