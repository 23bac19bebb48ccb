using System;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the spectrum encoding.
    /// </summary>
    public static class SpectrumEncoding
    {
        /// <summary>
        /// UInt8.
        /// </summary>
        public const string UInt8 = "uint8";

        /// <summary>
        /// UInt16.
        /// </summary>
        public const string UInt16 = "uint16";
        
        /// <summary>
        /// UInt32.
        /// </summary>
        public const string UInt32 = "uint32";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="SpectrumEncoding"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // The values are lower case, for example "uint8". A new list is built on every call.
            return new List<string>
            {
                UInt8,
                UInt16,
                UInt32,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="SpectrumEncoding"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Explain returns the member name, which differs in case from the value. "UInt8"
            // itself is not recognised and returns "Unknown value".
            switch (value)
            {
                case UInt8:
                    return "UInt8";
                case UInt16:
                    return "UInt16";
                case UInt32:
                    return "UInt32";

                default:
                    return "Unknown value";
            }
        }
    }
}
