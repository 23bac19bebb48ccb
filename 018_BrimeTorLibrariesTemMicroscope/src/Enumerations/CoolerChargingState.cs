/*
 * Defines the six charging-state strings as constants, returns them all as one list, and converts
 * a string to display text. Unspecified is an ordinary member, so it is listed and explained like
 * the others, while only an unmatched string gets the fallback.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class CoolerChargingState
    {
        public const string Standby = "Standby";
        public const string Charging = "Charging";
        public const string Discharged = "Discharged";
        public const string HoldingTemperature = "HoldingTemperature";
        public const string Unspecified = "Unspecified";
        public const string Servicing = "Servicing";

        /// <summary>
        /// Creates a new list each time, holding the six states in declaration order, so changes a
        /// caller makes to it stay local.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                Standby,
                Charging,
                Discharged,
                HoldingTemperature,
                Unspecified,
                Servicing
            };
        }

        /// <summary>
        /// Each known state returns its own text, for example "Servicing" gives "Servicing".
        /// Matching is exact, so "servicing", "" or null go to default and give "Unknown value",
        /// which is also what any value outside the six produces.
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case Standby:
                    return Standby;
                case Charging:
                    return Charging;
                case Discharged:
                    return Discharged;
                case HoldingTemperature:
                    return HoldingTemperature;
                case Unspecified:
                    return Unspecified;
                case Servicing:
                    return Servicing;
                default:
                    return "Unknown value";
            }
        }
    }
}
