/*
 * Holds the immutable inputs of an EDS spectrum image acquisition: STEM detectors, EDS detector
 * parameters, raster size and frame count, the optional scan area, and optional drift
 * compensation. Helper methods convert the scan and drift areas to pixel rectangles at the
 * configured Size and split STEM detector settings into one entry per segment.
 */
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;
using BrimeTor.Libraries.Spectroscopy.Extensions;
using System.Drawing;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;

namespace BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage
{
    public class SpectrumImageTaskSettings
    {
        public SpectrumImageTaskSettings(
            IReadOnlyList<StemDetectorSetting> stemDetectorSettings,
            ISuperXDetector edsDetector,
            double dispersion,
            double shapingTime,
            double dwellTime,
            int numberOfFrames,
            int size,
            bool saveEdsEventStream,
            bool saveAllStemImages,
            RectangleF? rectangleScanArea = null,
            DriftCompensationSettings driftCompensationSettings = null,
            IReadOnlyList<int> edsDetectorSegmentIds = null)
        {
            StemDetectorSettings = stemDetectorSettings;
            EdsDetector = edsDetector;
            Dispersion = dispersion;
            ShapingTime = shapingTime;
            DwellTime = dwellTime;
            NumberOfFrames = numberOfFrames;
            Size = size;
            SaveEdsEventStream = saveEdsEventStream;
            SaveAllStemImages = saveAllStemImages;
            RectangleScanArea = rectangleScanArea;
            DriftCompensationSettings = driftCompensationSettings;
            EdsDetectorSegmentIds = edsDetectorSegmentIds;
        }

        /// <summary>
        /// Lazy iterator: a setting with a segment list becomes one setting per segment, all
        /// sharing the same detector, so segments "A" and "B" yield two settings. An empty list
        /// yields none, and a null list passes the setting through unchanged.
        /// </summary>
        public IEnumerable<StemDetectorSetting> FlattenStemDetectorSettings()
        {
            foreach (StemDetectorSetting stemDetectorSetting in StemDetectorSettings)
            {
                if (stemDetectorSetting.Segments != null)
                {
                    foreach (string segment in stemDetectorSetting.Segments)
                    {
                        yield return new StemDetectorSetting(stemDetectorSetting.StemDetector, new List<string> { segment });
                    }
                }
                else
                {
                    yield return stemDetectorSetting;
                }
            }
        }

        public IReadOnlyList<StemDetectorSetting> StemDetectorSettings { get; }

        public ISuperXDetector EdsDetector { get; }

        public double Dispersion { get; }

        public double ShapingTime { get; }

        public double DwellTime { get; }

        public int NumberOfFrames { get; }

        public int Size { get; }

        public bool SaveEdsEventStream { get; }

        public bool SaveAllStemImages { get; }

        public RectangleF? RectangleScanArea { get; }

        public IReadOnlyList<int> EdsDetectorSegmentIds { get; }

        public DriftCompensationSettings DriftCompensationSettings { get; }

        /// <summary>
        /// Both the scan area and the drift area are converted with the same Size, so their pixel
        /// rectangles can be compared directly.
        /// </summary>
        public Rectangle GetScanAreaInPixels()
        {
            return RectangleScanArea.ToAbsolute(Size);
        }

        /// <summary>
        /// Null means drift compensation is off. When it is on, a null RectangleScanArea is still
        /// passed to ToAbsolute.
        /// </summary>
        public Rectangle? GetDriftScanAreaInPixels()
        {
            if (DriftCompensationSettings == null)
            {
                return null;
            }
            return DriftCompensationSettings.RectangleScanArea.ToAbsolute(Size);
        }

        /// <summary>
        /// Callers must check that drift compensation is enabled first. Rectangle equality compares
        /// position and size, so any difference in X, Y, Width or Height returns true.
        /// </summary>
        public bool IsDriftAreaDifferent()
        {
            if (DriftCompensationSettings == null)
            {
                throw new System.InvalidOperationException("Drift is disabled.");
            }
            var scan = GetScanAreaInPixels();
            var drift = GetDriftScanAreaInPixels();
            return drift == null || scan != drift;
        }
    }

    /// <summary>
    /// A null segment list keeps the detector as a single entry in FlattenStemDetectorSettings.
    /// </summary>
    public class StemDetectorSetting
    {
        public StemDetectorSetting(IStemDetector stemDetector, IReadOnlyList<string> segments = null)
        {
            StemDetector = stemDetector;
            Segments = segments;
        }

        public IStemDetector StemDetector { get; }

        public IReadOnlyList<string> Segments { get; }
    }
}
