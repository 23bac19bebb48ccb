/*
 * Turns a script STEM acquisition request or an EDS spectrum image request into StemSettings,
 * sending both through one builder so they share defaults and checks. The builder fixes the scan
 * size first, defaulting to the scanner's maximum horizontal resolution, then validates size and
 * region, then the detector and segment lists, and only then resolves detector objects, so invalid
 * input throws before any detector is looked up. Directly named detectors and the detectors owning
 * requested segments are merged into one list, each paired with its converted segment names or
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy.Extensions;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.Implementation.Converters;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Servers.Implementation.Acquisition
{
    public class StemSettingsConverter : IStemSettingsConverter
    {
        /// <summary>
        /// Resolves each detector name in the merged list into its STEM detector.
        /// </summary>
        private readonly IScanningDetectorProvider scanningDetectorProvider;
        /// <summary>
        /// Converts requested multi-segment names into the names placed in each detector setting.
        /// </summary>
        private readonly IScanningSegmentNameConverter scanningSegmentNameConverter;
        /// <summary>
        /// Supplies both the maximum resolution used as the default size and the list of supported
        /// resolutions checked against.
        /// </summary>
        private readonly IScan scan;

        public StemSettingsConverter(IScanningDetectorProvider scanningDetectorProvider, IScanningSegmentNameConverter scanningSegmentNameConverter, IScan scan)
        {
            this.scanningDetectorProvider = scanningDetectorProvider;
            this.scanningSegmentNameConverter = scanningSegmentNameConverter;
            this.scan = scan;
        }

        public StemSettings ConvertStemSettings(StemAcquisitionSettings settings)
        {
            // A request with AutoBeamBlank null takes
            // StemAcquisitionDefaultSettings.AutoBeamBlankAdvancedAcquisition; an explicit true or
            // false is kept.
            return CreateStemSettings(
                settings.DetectorTypes,
                settings.DwellTime,
                settings.Size,
                settings.Region,
                settings.DetectorSegments,
                settings.AutoBeamBlank ?? StemAcquisitionDefaultSettings.AutoBeamBlankAdvancedAcquisition);
        }

        /// <summary>
        /// EDS spectrum images always scan with automatic beam blanking off, whatever the caller
        /// sends.
        /// </summary>
        public StemSettings ConvertStemSettings(EdsSpectrumImageSettings settings)
        {
            return CreateStemSettings(
                settings.ScanningDetectors,
                settings.DwellTime,
                settings.Size,
                settings.Region,
                settings.ScanningDetectorSegments,
                autoBeamBlank: false);
        }

        private StemSettings CreateStemSettings(
            List<string> scanningDetectors,
            double dwellTime,
            int? size,
            Region region = null,
            List<DetectorSegmentHandle> segments = null,
            bool autoBeamBlank = false)
        {
            // Only X is read, since scans here are square: CheckScanningSizeIsSupported requires X
            // and Y to equal the same size.
            int maximumSizeAndDefaultSize = (int)scan.GetMaximumScanningResolution().X;
            
            // Example: with a maximum of 4096, a null size gives 4096, while a size of 1024 stays
            // 1024 and is then checked against the supported list.
            var sizeOrDefault = size ?? maximumSizeAndDefaultSize;

            // Runs before the detector checks, so a bad size or region is reported even when the
            // detector lists are also wrong.
            ValidateSizeAndRegion(size, region, sizeOrDefault);

            ValidateDetectorsAndSegments(scanningDetectors, segments);

            var detectorSettings = CreateStemDetectorSettings(scanningDetectors, segments);

            // Pixel regions are rescaled against the final scan size; any other coordinate system
            // passes the rectangle unchanged, and a null region stays null.
            var convertedRegion = region?.CoordinateSystem == "Pixels"
                                      ? region.Rectangle.ToRelative(sizeOrDefault)
                                      : region?.Rectangle;

            // ToRectangleF runs only when a region exists, so a request without a region yields a
            // null region in the result.
            return new StemSettings(detectorSettings, sizeOrDefault, dwellTime, autoBeamBlank, convertedRegion?.ToRectangleF());
        }

        private IReadOnlyList<StemDetectorSetting> CreateStemDetectorSettings(
            List<string> scanningDetectors,
            List<DetectorSegmentHandle> segments)
        {
            var detectors = new List<string>();
            // Stays null when no segments were requested, which makes GetSegmentsForDetector
            // return null for every detector.
            List<SegmentId> segmentIds = null;

            if (scanningDetectors != null)
            {
                detectors.AddRange(scanningDetectors);
            }

            if (segments != null)
            {
                segmentIds = segments
                    .Select(s => s.ToSegmentId())
                    .ToList();

                // Each segment-owning detector is added once however many of its segments were
                // requested; overlap with scanningDetectors was already rejected, so no detector
                // is listed both ways.
                detectors.AddRange(segmentIds.Select(s => s.DetectorName).Distinct());
            }

            // Order is directly named detectors first, then segment owners in first-seen order;
            // GetScanningDetector is called once per entry.
            return detectors
                .Select(detectorType => new StemDetectorSetting(
                                            scanningDetectorProvider.GetScanningDetector(detectorType),
                                            GetSegmentsForDetector(detectorType, segmentIds)))
                .ToList();
        }

        private void ValidateSizeAndRegion(int? size, Region region, int sizeOrDefault)
        {
            if (size != null)
            {
                CheckScanningSizeIsSupported(size.Value);
            }

            // Size alone, region alone or both are accepted; a region without a size is validated
            // against the maximum resolution.
            if (size == null && region == null)
            {
                throw new InvalidOperationException("Size or region must be provided.");
            }

            region?.ValidateRegion(sizeOrDefault);
        }

        private void CheckScanningSizeIsSupported(int size)
        {
            // The size must match a supported resolution on both axes; for example 2048 passes
            // only if a 2048x2048 entry is listed.
            if (!scan.GetSupportedScanningResolutions().Any(resolution => resolution.X == size && resolution.Y == size))
            {
                throw new NotSupportedException($"Desired size {size}x{size} is not supported.");
            }
        }

        private void ValidateDetectorsAndSegments(List<string> scanningDetectors, List<DetectorSegmentHandle> segments)
        {
            // At least one list must be non-null; beyond that, only an empty segments list is
            // rejected here.
            if (scanningDetectors == null && segments == null)
            {
                throw new InvalidOperationException("Detectors or segments must be provided.");
            }

            if (segments != null && !segments.Any())
            {
                throw new InvalidOperationException("No segments were specified.");
            }

            // A detector named directly and also through one of its segments throws, so no
            // detector is used both whole and by segment.
            if (scanningDetectors != null && segments != null)
            {
                var detectorsBySegments = segments.Select(s => s.ToSegmentId().DetectorName).Distinct();
                var commenNames = scanningDetectors.Intersect(detectorsBySegments);

                if (commenNames.Any())
                {
                    throw new InvalidOperationException("Detectors and segments cannot overlap.");
                }
            }
        }

        private IReadOnlyList<string> GetSegmentsForDetector(string detectorName, List<SegmentId> segmentIds)
        {
            if (segmentIds == null)
            {
                return null;
            }

            // Segments named "Single" are dropped before conversion, and duplicates are removed
            // after it; requests for segments A, A and Single of one detector yield one converted
            // name for A.
            var segments = segmentIds.Where(s => s.DetectorName == detectorName && s.SegmentName != "Single")
                                     .Select(s => scanningSegmentNameConverter.ConvertMultiSegmentNameToOmp(s.SegmentName))
                                     .Distinct()
                                     .ToList();

            // An empty result becomes null, so a detector whose only requested segment is "Single"
            // gets null segments, just like one named without segments.
            if (!segments.Any())
            {
                return null;
            }
            else
            {
                return segments;
            }
        }
    }
}
