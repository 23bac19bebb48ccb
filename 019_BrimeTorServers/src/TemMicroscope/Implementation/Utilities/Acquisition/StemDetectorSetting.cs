/*
 * Pairs a STEM detector with an optional list of segment names, and converts the pair into the EDS
 * acquisition library's setting of the same name.
 */
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using EdsStem = BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition
{
    public class StemDetectorSetting
    {
        public IStemDetector StemDetector { get; }
        public IReadOnlyList<string> Segments { get; }

        /// <summary>
        /// A null segment list leaves the detector out of the segment map built for raster scan
        /// parameters.
        /// </summary>
        public StemDetectorSetting(IStemDetector stemDetector, IReadOnlyList<string> segments = null)
        {
            StemDetector = stemDetector;
            Segments = segments;
        }

        public EdsStem.StemDetectorSetting ConvertToEds()
        {
            return new EdsStem.StemDetectorSetting(StemDetector, Segments);
        }
    }
}
