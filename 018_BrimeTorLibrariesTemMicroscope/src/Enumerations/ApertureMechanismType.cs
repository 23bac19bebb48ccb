using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the aperture mechanism.
    /// </summary>
    public static class ApertureMechanismType
    {
        /// <summary>
        /// C1 aperture.
        /// </summary>
        public const string C1 = "C1";

        /// <summary>
        /// C2 aperture.
        /// </summary>
        public const string C2 = "C2";

        /// <summary>
        /// C3 aperture.
        /// </summary>
        public const string C3 = "C3";

        /// <summary>
        /// Objective aperture.
        /// </summary>
        public const string Objective = "Objective";

        /// <summary>
        /// SA aperture.
        /// </summary>
        public const string SA = "SA";

        /// <summary>
        /// Transfer lens aperture.
        /// </summary>
        public const string TransferLens = "TransferLens";


        /// <summary>
        /// Returns a list of all constant members of the <see cref="ApertureMechanismType"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // The value "SA" is the same text as MagnificationSubMode.SA, so a bare string does
            // not show which class it belongs to. A new list is built on every call.
            return new List<string>
            {
                C1,
                C2,
                C3,
                Objective,
                SA,
                TransferLens,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="ApertureMechanismType"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. "c1" or null returns "Unknown value".
            switch (value)
            {
                case C1:
                    return "C1";
                case C2:
                    return "C2";
                case C3:
                    return "C3";
                case Objective:
                    return "Objective";
                case SA:
                    return "SA";
                case TransferLens:
                    return "TransferLens";
                default:
                    return "Unknown value";
            }
        }
    }
}
