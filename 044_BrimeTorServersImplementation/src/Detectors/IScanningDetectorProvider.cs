/*
 * Lists scanning detector names, returns STEM detectors by type in plain and Try forms, and
 * reports whether one or any is available.
 */
using System.Collections.Generic;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Servers.Implementation.Detectors
{
    public interface IScanningDetectorProvider
    {
        List<string> ScanningDetectorNames { get; }

        IStemDetector GetScanningDetector(string detectorType);

        IStemDetector TryGetScanningDetector(string detectorType);

        bool IsScanningDetectorAvailable(string detectorType);

        bool IsAnyScanningDetectorAvailable();
    }
}
