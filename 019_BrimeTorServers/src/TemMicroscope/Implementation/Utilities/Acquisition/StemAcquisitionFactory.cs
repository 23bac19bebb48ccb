/*
 * Builds STEM image acquisition tasks from detector names or from StemSettings. Tasks come from
 * the image task factory and are then filled in. Scanning detectors become ScanningDetector
 * snapshots of name, insertion state, offset and gain, while pixelating detectors come from the
 * pixelating scan factory along with its checks. Raster scan parameters derive binning from the
 * requested size and the scan wrapper's maximum scanning resolution.
 * StemAcquisitionDefaultSettings holds the default beam blanking for standard and advanced
 * acquisitions.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.EdsAcquisition.Scan;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.Imaging.gen.Scanning;
using Rendario.SharedObjects;
using ScanningDetector = Rendario.SharedObjects.ScanningDetector;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition
{
    public static class StemAcquisitionDefaultSettings
    {
        public static bool AutoBeamBlankStandardAcquisition { get; } = true;

        public static bool AutoBeamBlankAdvancedAcquisition { get; } = false;
    }

    public class StemAcquisitionFactory : IStemAcquisitionFactory
    {
        private readonly IScanningDetectorProvider scanningDetectorProvider;
        private readonly IAcquireImageTaskFactory acquireImageTaskFactory;
        private readonly IPixelatingScanFactory pixelatingScanFactory;
        private readonly IScanWrapper scanWrapper;

        public StemAcquisitionFactory(IScanningDetectorProvider scanningDetectorProvider,
            IAcquireImageTaskFactory acquireImageTaskFactory, IPixelatingScanFactory pixelatingScanFactory, IScanWrapper scanWrapper)
        {
            this.scanningDetectorProvider = scanningDetectorProvider;
            this.acquireImageTaskFactory = acquireImageTaskFactory;
            this.pixelatingScanFactory = pixelatingScanFactory;
            this.scanWrapper = scanWrapper;
        }
        
        public IAcquireStemImageTask CreateStemImageTask(string scanningDetector, int size, double dwellTime)
        {
            var stemTask = acquireImageTaskFactory.CreateAcquireStemImageTask();
            stemTask.ScanningDetector = CreateScanningDetector(scanningDetector);
            stemTask.RasterScanParams = CreateRasterScanParams(dwellTime, size);
            return stemTask;
        }
        
        public IAcquireStemImageFromMultipleDetectorsTask CreateStemImagesTask(StemSettings stemSettings)
        {
            var stemTask = acquireImageTaskFactory.CreateAcquireStemImageFromMultipleDetectorsTask();
            stemTask.BlankBeamAfterAcquisition = stemSettings.AutoBeamBlank;
            // Select is deferred, so each detector's offset, gain and insertion state are read
            // when the task enumerates the sequence, and again on every later enumeration, not at
            // this point.
            stemTask.ScanningDetectors = stemSettings.StemDetectorSettings.Select(s => CreateScanningDetector(s.StemDetector));
            stemTask.RasterScanParams = CreateRasterScanParams(stemSettings);
            return stemTask;
        }

        public IAcquireStemImageFromMultipleDetectorsTask CreateStemImagesTask(string pixelatingDetector,
            int size, double dwellTime)
        {
            // Created first so that the offline limit checks throw before any task is made.
            IPixelatingDetector ompPixelatingDetector =
                pixelatingScanFactory.CreatePixelatingDetector(pixelatingDetector, size, dwellTime);
            var stemTask = acquireImageTaskFactory.CreateAcquireStemImageFromMultipleDetectorsTask();
            stemTask.PixelatingDetectors = new[] { ompPixelatingDetector };
            stemTask.RasterScanParams = CreateRasterScanParams(dwellTime, size);
            return stemTask;
        }

        private ScanningDetector CreateScanningDetector(string scanningDetector)
        {
            return CreateScanningDetector(scanningDetectorProvider.GetScanningDetector(scanningDetector));
        }

        private ScanningDetector CreateScanningDetector(IStemDetector stemDetector)
        {
            return new ScanningDetector
            {
                Name = stemDetector.Name,
                Inserted = stemDetector.InsertionState == DetectorInsertionState.Inserted,
                Offset = stemDetector.Offset,
                Gain = stemDetector.Gain
            };
        }

        /// <summary>
        /// Passes the optional scan rectangle from the settings and the per-detector segment map on
        /// alongside the dwell time and binning.
        /// </summary>
        private IRasterScanParams CreateRasterScanParams(StemSettings stemSettings)
        {
            return new RasterScanParams(
                stemSettings.DwellTime,
                GetStemBinning(stemSettings.Size, scanWrapper.GetMaximumScanningResolution),
                RasterScanImageSize.FullResolutionRasterScanImage,
                stemSettings.RectangleScanArea,
                null,
                GetSegmentsDictionary(stemSettings.StemDetectorSettings));
        }

        private IRasterScanParams CreateRasterScanParams(double dwellTime, int size)
        {
            return new RasterScanParams(
                dwellTime,
                size == 0 ? 1 : GetStemBinning(size, scanWrapper.GetMaximumScanningResolution),
                RasterScanImageSize.FullResolutionRasterScanImage);
        }

        /// <summary>
        /// The cast applies to X before the division, so the division is integer: a maximum of 4096
        /// gives binning 4 for size 1024 and still 4 for size 1000.
        /// </summary>
        private static int GetStemBinning(int size, IResolution maxStemResolution)
        {
            return (int) maxStemResolution.X/size;
        }

        /// <summary>
        /// Only detectors with a segment list appear, keyed by detector name; two settings for the
        /// same name make ToDictionary throw an ArgumentException.
        /// </summary>
        private static Dictionary<string, IReadOnlyCollection<string>> GetSegmentsDictionary(
            IEnumerable<StemDetectorSetting> stemDetectorSettings)
        {
            return stemDetectorSettings
                .Where(s => s.Segments != null)
                .ToDictionary<StemDetectorSetting, string, IReadOnlyCollection<string>>(s => s.StemDetector.Name, s => s.Segments);
        }
    }
}
