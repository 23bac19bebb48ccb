/*
 * Exposes the OMP STEM detectors whose names appear in DetectorType, and queries the detector set
 * again on every call. Unlike the camera and EDS providers, it compares names without conversion.
 * GetScanningDetector throws ApplicationServerException when TryGetScanningDetector finds no
 * match.
 */
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Detectors
{
    public class ScanningDetectorProvider : IScanningDetectorProvider
    {
        private readonly IDetectors ompDetectors;

        public ScanningDetectorProvider(IDetectors ompDetectors)
        {
            this.ompDetectors = ompDetectors;
        }

        public List<string> ScanningDetectorNames => SupportedScanningDetectors.Select(c => c.Name).ToList();

        public IStemDetector GetScanningDetector(string detectorName) =>
            TryGetScanningDetector(detectorName) ?? throw new ApplicationServerException("Scanning detector '" + detectorName + "' not found.");

        public IStemDetector TryGetScanningDetector(string detectorName) =>
            SupportedScanningDetectors.FirstOrDefault(x => x.Name == detectorName);

        public bool IsScanningDetectorAvailable(string detectorName) => SupportedScanningDetectors.Any(x => x.Name == detectorName);
        public bool IsAnyScanningDetectorAvailable() => SupportedScanningDetectors.Any();

        /// <summary>
        /// Evaluated again each time the property is read, so a changed detector set shows up on
        /// the next call.
        /// </summary>
        private IEnumerable<IStemDetector> SupportedScanningDetectors =>
            ompDetectors.StemDetectors.Where(d => DetectorType.GetAllItems().Contains(d.Name));
    }
}
