/*
 * Builds STEM image acquisition tasks from the task factory and fills in detectors and raster scan
 * parameters. Single-detector and pixelating requests turn a requested size into a binning against
 * the scan's maximum resolution, and a size of zero means binning 1. Multi-detector requests use
 * StemSettings, which also carry beam blanking, a scan area and per-detector segment lists.
 * Pixelating detectors come from the pixelating scan factory, so its offline limit checks run
 * before a task is created.
 */
using BrimeTor.Libraries.Spectroscopy.Extensions;
using BrimeTor.Servers.Implementation.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.SharedObjects;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.Implementation.Acquisition
{
    public class StemAcquisitionFactory : IStemAcquisitionFactory
    {
        private readonly IScanningDetectorProvider scanningDetectorProvider;
        private readonly IAcquireImageTaskFactory acquireImageTaskFactory;
        private readonly IPixelatingScanFactory pixelatingScanFactory;
        private readonly IScan scan;

        public StemAcquisitionFactory(IScanningDetectorProvider scanningDetectorProvider, IAcquireImageTaskFactory acquireImageTaskFactory, IPixelatingScanFactory pixelatingScanFactory, IScan scan)
        {
            this.scanningDetectorProvider = scanningDetectorProvider;
            this.acquireImageTaskFactory = acquireImageTaskFactory;
            this.pixelatingScanFactory = pixelatingScanFactory;
            this.scan = scan;
        }

        public IAcquireStemImageTask CreateStemImageTask(string scanningDetector, int size, double dwellTime)
        {
            var acquisition = acquireImageTaskFactory.CreateAcquireStemImageTask();
            acquisition.ScanningDetector = CreateScanningDetector(scanningDetector);
            acquisition.RasterScanParams = CreateRasterScanParams(dwellTime, size);

            return acquisition;
        }

        public IAcquireStemImageFromMultipleDetectorsTask CreateStemImagesTask(StemSettings stemSettings)
        {
            var acquisition = acquireImageTaskFactory.CreateAcquireStemImageFromMultipleDetectorsTask();
            acquisition.BlankBeamAfterAcquisition = stemSettings.AutoBeamBlank;
            // Select is deferred, so ScanningDetector objects are built when the sequence is
            // enumerated. The argument is already an IStemDetector, so this calls the overload
            // that skips the provider lookup.
            acquisition.ScanningDetectors = stemSettings.StemDetectorSettings.Select(s => CreateScanningDetector(s.StemDetector));
            acquisition.RasterScanParams = CreateRasterScanParams(stemSettings);

            return acquisition;
        }

        public IAcquireStemImageFromMultipleDetectorsTask CreateStemImagesTask(string pixelatingDetector, int size, double dwellTime)
        {
            // Creating the detector first means an out-of-limit size or dwell time throws before
            // any task is requested.
            var pixelatingDetectorOmp = pixelatingScanFactory.CreatePixelatingDetector(pixelatingDetector, size, dwellTime);
            var acquisition = acquireImageTaskFactory.CreateAcquireStemImageFromMultipleDetectorsTask();
            acquisition.PixelatingDetectors = new[] { pixelatingDetectorOmp };
            acquisition.RasterScanParams = CreateRasterScanParams(dwellTime, size);

            return acquisition;
        }

        private ScanningDetector CreateScanningDetector(string scanningDetector)
        {
            // Looks the name up through the scanning detector provider, then copies that
            // detector's state.
            return CreateScanningDetector(scanningDetectorProvider.GetScanningDetector(scanningDetector));
        }

        private ScanningDetector CreateScanningDetector(IStemDetector stemDetector)
        {
            return new ScanningDetector
            {
                Name = stemDetector.Name,
                Inserted = stemDetector.InsertionState == DetectorInsertionState.Inserted,
                Offset = stemDetector.Offset,
                Gain = stemDetector.Gain,
            };
        }

        private IRasterScanParams CreateRasterScanParams(StemSettings stemSettings)
        {
            // imageSize is passed as 0, and the requested size reaches the scan only through
            // binning.
            return new RasterScanParams(
                dwellTime: stemSettings.DwellTime,
                binning: GetStemBinning(stemSettings.Size, scan.GetMaximumScanningResolution()),
                imageSize: 0,
                areaToScan: stemSettings.RectangleScanArea,
                segmentsToScan: GetSegmentsDictionary(stemSettings.StemDetectorSettings));
        }

        private IRasterScanParams CreateRasterScanParams(double dwellTime, int size)
        {
            return new RasterScanParams(
                dwellTime: dwellTime,
                binning: size != 0 ? GetStemBinning(size, scan.GetMaximumScanningResolution()) : 1,
                imageSize: 0);
        }

        /// <summary>
        /// Integer division against the maximum X resolution. Example: 4096 and a size of 1024 give
        /// binning 4; a size of 1000 also gives 4, since the remainder is dropped.
        /// </summary>
        private static int GetStemBinning(int size, IResolution maxStemResolution)
        {
            return (int)maxStemResolution.X / size;
        }

        private static Dictionary<string, IReadOnlyCollection<string>> GetSegmentsDictionary(IEnumerable<StemDetectorSetting> stemDetectorSettings)
        {
            // Detectors without segments are left out; two settings for the same detector name
            // make ToDictionary throw ArgumentException.
            return stemDetectorSettings.Where(s => s.Segments != null).ToDictionary(s => s.StemDetector.Name, s => (IReadOnlyCollection<string>)s.Segments);
        }
    }
}
