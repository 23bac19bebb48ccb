using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Libraries.TemMicroscope.Enumerations
{
    /// <summary>
    /// Class with static members for the projector mode.
    /// </summary>
    public static class ProjectorMode
    {
        /// <summary>
        /// Imaging.
        /// </summary>
        public const string Imaging = "Imaging";

        /// <summary>
        /// Diffraction.
        /// </summary>
        public const string Diffraction = "Diffraction";

        /// <summary>
        /// Returns a list of all constant members of the <see cref="ProjectorMode"/> class.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllItems()
        {
            // A new list is built on every call. Any new constant must also be added to Explain.
            return new List<string>
            {
                Imaging,
                Diffraction,
            };
        }

        /// <summary>
        /// Returns a text explanation about the constant value from the <see cref="ProjectorMode"/> class.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Explain(string value)
        {
            // Matching is exact and case-sensitive. "imaging" or null returns "Unknown value".
            switch (value)
            {
                case Imaging:
                    return "Imaging";
                case Diffraction:
                    return "Diffraction";
                default:
                    return "Unknown value";
            }
        }
    }
}
