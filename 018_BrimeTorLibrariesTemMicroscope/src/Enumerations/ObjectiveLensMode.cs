using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the objective lens mode.
    /// </summary>
    public static class ObjectiveLensMode
    {
        /// <summary>
        /// Low magnification.
        /// </summary>
        public const string LM = "LM";

        /// <summary>
        /// High magnification.
        /// </summary>
        public const string HM = "HM";

        /// <summary>
        /// Lorentz.
        /// </summary>
        public const string Lorentz = "Lorentz";
        
       
        /// <summary>
        /// Returns a list of all constant members of the <see cref="ObjectiveLensMode"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // A new list is built on every call, in the order of declaration. A constant added to
            // the class must also be listed here and in Explain, or it is missing from both.
            return new List<string>
            {
                LM,
                HM,
                Lorentz,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="ObjectiveLensMode"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. Null or unlisted text such as "lm" returns
            // "Unknown value".
            switch (value)
            {
                case LM:
                    return "LM";
                case HM:
                    return "HM";
                case Lorentz:
                    return "Lorentz";
                default:
                    return "Unknown value";
            }
        }
    }
}
