using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the optics sub mode.
    /// </summary>
    public static class MagnificationSubMode
    {
        /// <summary>
        /// Mi.
        /// </summary>
        public const string Mi = "M";

        /// <summary>
        /// SA.
        /// </summary>
        public const string SA = "SA";

        /// <summary>
        /// Mh.
        /// </summary>
        public const string Mh = "Mh";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="MagnificationSubMode"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // A new list is built on every call. Mi is listed by its value "M", not by its name.
            return new List<string>
            {
                Mi,
                SA,
                Mh,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="MagnificationSubMode"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Explain returns the member name, not the value. Null or unlisted text returns
            // "Unknown value".
            switch (value)
            {
                // The value of Mi is "M" but the text returned is "Mi", so Explain output cannot
                // be passed back in as a value.
                case Mi:
                    return "Mi";
                case SA:
                    return "SA";
                case Mh:
                    return "Mh";
                default:
                    return "Unknown value";
            }
        }
    }
}
