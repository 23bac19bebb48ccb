/*
 * Exposes the STEM detectors whose raw names are DetectorType items. No name conversion is
 * applied, unlike the camera and EDS providers. Every member re-queries the StemDetectors list of
 * the detector set through one lazy filter.
 */
using BrimeTor.Libraries.TemMicroscope.Enumerations;
using BrimeTor.Orc.Interfaces.CSharp.Exceptions;
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors
{
    public class ScanningDetectorProvider : IScanningDetectorProvider
    {
        private readonly IDetectors ompDetectors;


        public ScanningDetectorProvider(IDetectors ompDetectors)
        {
            this.ompDetectors = ompDetectors;
        }


        public List<string> ScanningDetectorNames => SupportedScanningDetectors
            .Select(c => c.Name).ToList();

        public IStemDetector GetScanningDetector(string detectorName)
        {
            // A null from TryGetScanningDetector becomes an ApplicationServerException.
            return TryGetScanningDetector(detectorName) ??
                throw new ApplicationServerException($"Scanning detector '{detectorName}' not found.");
        }

        /// <summary>
        /// Returns null when no supported detector has exactly this name.
        /// </summary>
        public IStemDetector TryGetScanningDetector(string detectorName)
        {
            return SupportedScanningDetectors
                .FirstOrDefault(x => x.Name == detectorName);
        }

        public bool IsScanningDetectorAvailable(string detectorName)
        {
            return SupportedScanningDetectors.Any(x => x.Name == detectorName);
        }

        public bool IsAnyScanningDetectorAvailable()
        {
            return SupportedScanningDetectors.Any();
        }

        private IEnumerable<IStemDetector> SupportedScanningDetectors
        {
            get
            {
                // Names are compared as reported by the detector set, with case-sensitive matching
                // in the lookups.
                return ompDetectors.StemDetectors
                   .Where(d => DetectorType.GetAllItems().Contains(d.Name));
            }
        }
    }
}
