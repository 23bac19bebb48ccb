using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the detector insertion state.
    /// </summary>
    public static class DetectorInsertionState
    {
        /// <summary>
        /// Inserting.
        /// </summary>
        public const string Inserting = "Inserting";

        /// <summary>
        /// Inserted.
        /// </summary>
        public const string Inserted = "Inserted";

        /// <summary>
        /// Retracting.
        /// </summary>
        public const string Retracting = "Retracting";

        /// <summary>
        /// Retracted.
        /// </summary>
        public const string Retracted = "Retracted";

        /// <summary>
        /// Error.
        /// </summary>
        public const string Error = "Error";

        
        /// <summary>
        /// Returns a list of all constant members of the <see cref="DetectorInsertionState"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // Error is listed as a state, so it appears among the valid items. Inserted and
            // Retracted share their text with ScreenPosition and BeamStopperInsertionState, so a
            // bare string does not show which class it belongs to.
            return new List<string>
            {
                Inserting,
                Inserted,
                Retracting,
                Retracted,
                Error,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="DetectorInsertionState"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. Null or unlisted text returns "Unknown value".
            switch (value)
            {
                case Inserting:
                    return "Inserting";
                case Inserted:
                    return "Inserted";
                case Retracting:
                    return "Retracting";
                case Retracted:
                    return "Retracted";
                case Error:
                    return "Error";
                default:
                    return "Unknown value";
            }
        }
    }
}
