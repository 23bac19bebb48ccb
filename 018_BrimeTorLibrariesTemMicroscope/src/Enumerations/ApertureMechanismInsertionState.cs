/*
 * Defines the five insertion-state strings as constants, returns them together as a list, and
 * turns any string into display text, with a fixed fallback for anything that does not match.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class ApertureMechanismInsertionState
    {
        public const string Retracted = "Retracted";
        public const string Inserted = "Inserted";
        public const string Moving = "Moving";
        public const string Arbitrary = "Arbitrary";
        public const string Error = "Error";

        /// <summary>
        /// A fresh list on each call, ordered as declared; editing it does not touch the constants
        /// or later results.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                Retracted,
                Inserted,
                Moving,
                Arbitrary,
                Error
            };
        }

        /// <summary>
        /// Each known state returns its own string, for example "Moving" gives "Moving"; a
        /// different case, an empty string or null reaches default and yields "Unknown value".
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case Retracted:
                    return Retracted;
                case Inserted:
                    return Inserted;
                case Moving:
                    return Moving;
                case Arbitrary:
                    return Arbitrary;
                case Error:
                    return Error;
                default:
                    return "Unknown value";
            }
        }
    }
}
