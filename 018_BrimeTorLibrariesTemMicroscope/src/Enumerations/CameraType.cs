using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the camera type.
    /// </summary>
    public static class CameraType
    {
        /// <summary>
        /// Flucam.
        /// </summary>
        public const string Flucam = "Flucam";

        /// <summary>
        /// Ceta Bottom Mounted.
        /// </summary>
        public const string BMCeta = "BM-Ceta";

        /// <summary>
        /// Falcon BM.
        /// </summary>
        public const string BMFalcon = "BM-Falcon";

        /// <summary>
        /// Falcon EF.
        /// </summary>
        public const string EFFalcon = "EF-Falcon";

        /// <summary>
        /// Empad BM.
        /// </summary>
        public const string BMEmpad = "BM-Empad";

        /// <summary>
        /// Empad SH.
        /// </summary>
        public const string SHEmpad = "SH-Empad";

        /// <summary>
        /// CCD EF.
        /// </summary>
        public const string EFCCD = "EF-CCD";

       
        /// <summary>
        /// Returns a list of all constant members of the <see cref="CameraType"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // The values contain hyphens, such as "BM-Ceta", but the member names do not. A new
            // list is built on every call.
            return new List<string>
            {
                Flucam,
                BMCeta,
                BMFalcon,
                EFFalcon,
                BMEmpad,
                SHEmpad,
                EFCCD,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="CameraType"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Explain returns the member name, not the value, so its output cannot be passed back
            // in.
            switch (value)
            {
                case Flucam:
                    return "Flucam";
                // "BM-Ceta" explains as "BMCeta". Passing "BMCeta" returns "Unknown value".
                case BMCeta:
                    return "BMCeta";
                case BMFalcon:
                    return "BMFalcon";
                case EFFalcon:
                    return "EFFalcon";
                case BMEmpad:
                    return "BMEmpad";
                case SHEmpad:
                    return "SHEmpad";
                case EFCCD:
                    return "EFCCD";
                default:
                    return "Unknown value";
            }
        }
    }
}
