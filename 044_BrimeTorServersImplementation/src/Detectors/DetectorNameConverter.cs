/*
 * Maps specific detector names onto shared names using two fixed tables, one for cameras and one
 * for EDS detectors. Names that are absent from a table pass through unchanged. Lookups are
 * case-sensitive.
 */
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Detectors
{
    public class DetectorNameConverter : IDetectorNameConverter
    {
        private readonly Dictionary<string, string> cameraNameConversions = new Dictionary<string, string>
                                                                           {
                                                                               { "BM-Empad3S", "BM-Empad" },
                                                                               { "SH-Empad3S", "SH-Empad" },
                                                                               { "BM-CetaAton", "BM-Ceta" }
                                                                           };

        /// <summary>
        /// Both variants collapse to one name, so this mapping can't be inverted to recover the
        /// original name.
        /// </summary>
        private readonly Dictionary<string, string> edsDetectorNameConversions = new Dictionary<string, string>
                                                                                 {
                                                                                     { "SuperXG2", "SuperX" },
                                                                                     { "SuperXG2Lite", "SuperX" }
                                                                                 };

        /// <summary>
        /// Unknown names pass through, e.g. "BM-Ceta" stays "BM-Ceta" while "BM-CetaAton" becomes
        /// "BM-Ceta"; a null name throws from ContainsKey.
        /// </summary>
        public string ConvertCameraName(string cameraName) =>
            !cameraNameConversions.ContainsKey(cameraName) ? cameraName : cameraNameConversions[cameraName];

        /// <summary>
        /// Replaces every occurrence of each key anywhere in the text, in the dictionary's
        /// enumeration order, including keys embedded in longer words, e.g. "BM-CetaAtonX" becomes
        /// "BM-CetaX".
        /// </summary>
        public string ConvertCameraNameInText(string text) =>
            cameraNameConversions.Aggregate(text,
                (current, conversion) =>
                    current.Replace(conversion.Key, conversion.Value));

        public string ConvertEdsDetectorName(string edsDetectorName) =>
            !edsDetectorNameConversions.ContainsKey(edsDetectorName)
                ? edsDetectorName
                : edsDetectorNameConversions[edsDetectorName];
    }
}
