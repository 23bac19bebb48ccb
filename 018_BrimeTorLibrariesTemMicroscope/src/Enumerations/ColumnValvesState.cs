using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the column valve state.
    /// </summary>
    public static class ColumnValvesState
    {
        /// <summary>
        /// Column valves can't operate.
        /// </summary>
        /// <remarks>This state means that a column valve operation is not allowed due to current vacuum state or just due to not finalized previous operation.</remarks>
        public const string NotAllowed = "NotAllowed";

        /// <summary>
        /// Column valves are closed.
        /// </summary>
        public const string Closed = "Closed";

        /// <summary>
        /// Column valves are open.
        /// </summary>
        public const string Opened = "Opened";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="ColumnValvesState"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // NotAllowed is a listed state, so a value that is neither Closed nor Opened can still
            // be a valid member. A new list is built on every call.
            return new List<string>
            {
                NotAllowed,
                Closed,
                Opened,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="ColumnValvesState"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. Null or unlisted text returns "Unknown value",
            // which is not a member.
            switch (value)
            {
                case NotAllowed:
                    return "NotAllowed";
                case Closed:
                    return "Closed";
                case Opened:
                    return "Opened";
                default:
                    return "Unknown value";
            }
        }
    }
}
