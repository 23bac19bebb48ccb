using System;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the vacuum state.
    /// </summary>
    public static class VacuumState
    {
        /// <summary>
        /// Vacuum state unknown.
        /// </summary>
        public const string Unknown = "Unknown";

        /// <summary>
        /// Vacuum is turned off (MODE: VACUUMOFF).
        /// </summary>
        public const string VacuumOff = "VacuumOff";

        /// <summary>
        /// Vacuum system is busy with pumping.
        /// </summary>
        public const string Busy = "Busy";

        /// <summary>
        /// Buffer cycle is running.
        /// </summary>
        public const string BufferCycle = "BufferCycle";

        /// <summary>
        /// Complete TEM is ready to operate.
        /// </summary>
        public const string Ready = "Ready";

        /// <summary>
        /// CryoCycle or Condition Column is running.
        /// </summary>
        public const string CryoCycleConditionColumn = "CryoCycleConditionColumn";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="VacuumState"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // Unknown is a listed state in its own right, separate from text this class does not
            // recognise. A new list is built on every call.
            return new List<string>
            {
                Unknown,
                VacuumOff,
                Busy,
                BufferCycle,
                Ready,
                CryoCycleConditionColumn,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="VacuumState"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. Null or any unlisted text goes to the default
            // branch.
            switch (value)
            {
                // Explain("Unknown") returns "Unknown", while unrecognised text returns "Unknown
                // value". The two differ only in the suffix, so callers must compare the full
                // text.
                case Unknown:
                    return "Unknown";
                case VacuumOff:
                    return "VacuumOff";
                case Busy:
                    return "Busy";
                case BufferCycle:
                    return "BufferCycle";
                case Ready:
                    return "Ready";
                case CryoCycleConditionColumn:
                    return "CryoCycleConditionColumn";
                default:
                    return "Unknown value";
            }
        }
    }
}
