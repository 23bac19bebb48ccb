/*
 * Maps names reported by the hardware to the names used in this server. There is one table for
 * cameras and one for EDS detectors, and any name not in a table is returned unchanged.
 */
using System.Collections.Generic;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors
{
    public class DetectorNameConverter : IDetectorNameConverter
    {

        /// <summary>
        /// Hardware variants collapse onto one base name, e.g. "SH-Empad3S" becomes "SH-Empad".
        /// </summary>
        private readonly Dictionary<string, string> cameraNameConversions = new Dictionary<string, string>()
        {
            { "BM-Empad3S", "BM-Empad" },
            { "SH-Empad3S", "SH-Empad" },
            { "BM-CetaAton", "BM-Ceta" }
        };
        /// <summary>
        /// Two different hardware names map to "SuperX", so two detectors can end up with the same
        /// converted name.
        /// </summary>
        private readonly Dictionary<string, string> edsDetectorNameConversions = new Dictionary<string, string>()
        {
            { "SuperXG2", "SuperX" },
            { "SuperXG2Lite", "SuperX" }
        };


        public string ConvertCameraName(string cameraName)
        {
            // Unknown names pass through, e.g. "BM-Falcon" stays "BM-Falcon". A null name makes
            // ContainsKey throw ArgumentNullException.
            if (!cameraNameConversions.ContainsKey(cameraName))
            {
                return cameraName;
            }

            return cameraNameConversions[cameraName];
        }

        public string ConvertEdsDetectorName(string edsDetectorName)
        {
            if (!edsDetectorNameConversions.ContainsKey(edsDetectorName))
            {
                return edsDetectorName;
            }

            return edsDetectorNameConversions[edsDetectorName];
        }
    }
}
