/*
 * Pairs a STEM detector with an optional list of segment names, where null means no segment
 * selection. ConvertToEds passes the same detector and segments to the spectroscopy library's
 * equivalent type used for EDS spectrum imaging.
 */
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;

namespace BrimeTor.Servers.Implementation.Acquisition
{
    public class StemDetectorSetting
    {
        public IStemDetector StemDetector { get; }
        public IReadOnlyList<string> Segments { get; }

        public StemDetectorSetting(
            IStemDetector stemDetector,
            IReadOnlyList<string> segments = null)
        {
            StemDetector = stemDetector;
            Segments = segments;
        }

        public BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage.StemDetectorSetting ConvertToEds()
        {
            return new BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage.StemDetectorSetting(
                StemDetector,
                Segments);
        }
    }
}
