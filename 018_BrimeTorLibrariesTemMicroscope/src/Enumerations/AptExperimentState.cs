/*
 * Keeps the six state strings as constants, lists them all on request, and maps a string to
 * display text. Callers compare values as plain strings, so the exact spelling and case of each
 * constant matter.
 */
using System.Collections.Generic;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    public static class AptExperimentState
    {
        public const string Apt = "Apt";
        public const string Tem = "Tem";
        public const string LoadableItemExchange = "LoadableItemExchange";
        public const string HvEField = "HvEField";
        public const string Holo = "Holo";
        public const string Tomo = "Tomo";

        /// <summary>
        /// Returns a newly built list in declaration order on every call, so a caller that adds or
        /// removes items affects only its own copy.
        /// </summary>
        public static List<string> GetAllItems()
        {
            return new List<string>
            {
                Apt,
                Tem,
                LoadableItemExchange,
                HvEField,
                Holo,
                Tomo
            };
        }

        /// <summary>
        /// Every known value maps to itself, for example "Holo" gives "Holo". The match is
        /// case-sensitive, so "holo", "" or null all fall to default and yield "Unknown value".
        /// </summary>
        public static string Explain(string value){
            switch (value) {
                case Apt:
                    return Apt;
                case Tem:
                    return Tem;
                case LoadableItemExchange:
                    return LoadableItemExchange;
                case HvEField:
                    return HvEField;
                case Holo:
                    return Holo;
                case Tomo:
                    return Tomo;
                default:
                    return "Unknown value";
            }
        }
    }
}
