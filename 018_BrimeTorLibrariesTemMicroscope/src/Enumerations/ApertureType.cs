using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the aperture type.
    /// </summary>
    public static class ApertureType
    {
        /// <summary>
        /// Circular aperture.
        /// </summary>
        public const string Circular = "Circular";

        /// <summary>
        /// Energy slit.
        /// </summary>
        public const string EnergySlit = "EnergySlit";

        /// <summary>
        /// BiPrism.
        /// </summary>
        public const string BiPrism = "BiPrism";

        /// <summary>
        /// Mask.
        /// </summary>
        public const string Mask = "Mask";

        /// <summary>
        /// PhasePlate.
        /// </summary>
        public const string PhasePlate = "PhasePlate";

        /// <summary>
        /// FaradayCup.
        /// </summary>
        public const string FaradayCup = "FaradayCup";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="ApertureType"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // A new list is built on every call, in the order of declaration. A constant added to
            // the class must also be listed here and in Explain.
            return new List<string>
            {
                Circular,
                EnergySlit,
                BiPrism,
                Mask,
                PhasePlate,
                FaradayCup,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="ApertureType"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. "Biprism" or null returns "Unknown value".
            switch (value)
            {
                case Circular:
                    return "Circular";
                case EnergySlit:
                    return "EnergySlit";
                case BiPrism:
                    return "BiPrism";
                case Mask:
                    return "Mask";
                case PhasePlate:
                    return "PhasePlate";
                case FaradayCup:
                    return "FaradayCup";
                default:
                    return "Unknown value";
            }
        }
    }
}
