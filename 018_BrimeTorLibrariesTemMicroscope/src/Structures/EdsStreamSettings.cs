/*
 * Exposes the EDS stream settings structure in the Structures namespace. It inherits every item
 * accessor from the shell class and forwards constructor arguments unchanged.
 */
using System.Collections.Generic;
using BrimeTor.Common.CSharp;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;

namespace BrimeTor.Libraries.TemMicroscope.Structures
{
    public class EdsStreamSettings : BrimeTor.Libraries.TemMicroscope._StructuresShell.EdsStreamSettings
    {
        /// <summary>
        /// The int size converts implicitly to the base's int?, so this overload always stores a
        /// number for size, never null. detectorSegments fills the base's scanningDetectorSegments
        /// item.
        /// </summary>
        public EdsStreamSettings(string edsDetector, double dispersion, double shapingTime, double dwellTime, int numberOfFrames, int size, Region region, List<string> scanningDetectors, List<DetectorSegmentHandle> detectorSegments, List<EdsDetectorSegmentHandle> edsDetectorSegments) : base(edsDetector, dispersion, shapingTime, dwellTime, numberOfFrames, size, region, scanningDetectors, detectorSegments, edsDetectorSegments)
        {
        }
        public EdsStreamSettings() : base()
        {
        }
    }
}
