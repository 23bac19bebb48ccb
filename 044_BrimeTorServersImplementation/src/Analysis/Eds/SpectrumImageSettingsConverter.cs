/*
 * Builds spectrum-image task settings from an EDS spectrum-image request. It resolves the EDS
 * detector and its segments the same way as the single-acquisition path. It takes size, dwell
 * time, scan area and STEM detector settings from the STEM settings converter. It fills in
 * defaults for the optional save flags, checks the frame count and turns the optional
 * drift-compensation measurement area into a floating-point rectangle in pixel space.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.Implementation.Acquisition;

namespace BrimeTor.Servers.Implementation.Analysis.Eds
{
    public class SpectrumImageSettingsConverter : ISpectrumImageSettingsConverter
    {
        private readonly IEdsDetectorProvider edsDetectorProvider;
        private readonly IEdsSegmentNameConverter edsSegmentNameConverter;
        private readonly IStemSettingsConverter stemSettingsConverter;

        public SpectrumImageSettingsConverter(IEdsDetectorProvider edsDetectorProvider, IEdsSegmentNameConverter edsSegmentNameConverter, IStemSettingsConverter stemSettingsConverter)
        {
            this.edsDetectorProvider = edsDetectorProvider;
            this.edsSegmentNameConverter = edsSegmentNameConverter;
            this.stemSettingsConverter = stemSettingsConverter;
        }

        public SpectrumImageTaskSettings ConvertSettings(EdsSpectrumImageSettings settings)
        {
            Rendario.Applications.Common.Omp.Interface.ISuperXDetector edsDetector = edsDetectorProvider.GetEdsDetector(settings.EdsDetector);
            List<int>? edsDetectorSegments = ConvertEdsSegments(settings.EdsDetectorSegments);
            StemSettings stemSettings = stemSettingsConverter.ConvertStemSettings(settings);
            // Each STEM detector setting is converted to the type that the EDS spectrum-image task
            // settings expect.
            List<BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage.StemDetectorSetting> stemDetectorSettings = stemSettings.StemDetectorSettings.Select(setting => setting.ConvertToEds()).ToList();

            // The frame count is checked only after the detector lookup and STEM conversion have
            // run. Any exception from those calls therefore comes before this one. A value of 0 or
            // less is rejected.
            if (settings.NumberOfFrames < 1)
            {
                throw new System.InvalidOperationException("Number of frames must be greater than 0.");
            }

            // An unset flag means true, so the event stream and every STEM image are saved unless
            // the request turns them off.
            bool saveEdsEventStream = settings.SaveEdsEventStream ?? true;
            bool saveAllStemImages = settings.SaveAllStemImages ?? true;

            // Checks the measurement area against the scan size before the task settings are
            // built. If there is no drift compensation or no area, the null-conditional skips the
            // check.
            settings.DriftCompensation?.MeasurementArea?.ValidateRegion(stemSettings.Size);

            return new SpectrumImageTaskSettings(stemDetectorSettings, edsDetector, settings.Dispersion, settings.ShapingTime, stemSettings.DwellTime, settings.NumberOfFrames, stemSettings.Size, saveEdsEventStream, saveAllStemImages, stemSettings.RectangleScanArea, CreateDriftCompensationSettings(settings, stemSettings.Size), edsDetectorSegments);
        }

        private List<int>? ConvertEdsSegments(List<EdsDetectorSegmentHandle>? detectorSegments)
        {
            if (detectorSegments == null)
            {
                return null;
            }

            return detectorSegments.Select(segmentHandle =>
            {
                SegmentId segmentId = segmentHandle.ToSegmentId();
                return edsSegmentNameConverter.GetSegmentId(segmentId.SegmentName);
            }).ToList();
        }

        /// <summary>
        /// Returns one of three results: null when the request has no drift compensation, settings
        /// with a null area when compensation is requested without an area, or settings holding the
        /// area as a rectangle.
        /// </summary>
        private DriftCompensationSettings CreateDriftCompensationSettings(EdsSpectrumImageSettings settings, int size)
        {
            if (settings.DriftCompensation == null)
            {
                return null;
            }

            Region? measurementArea = settings.DriftCompensation.MeasurementArea;
            if (measurementArea == null)
            {
                return new DriftCompensationSettings(null);
            }

            measurementArea.ValidateRegion(size);
            // Turns the region into a pixel rectangle for the given scan size, which is then
            // widened to floating-point form for the drift-compensation settings.
            Rectangle rectangleScanArea = measurementArea.GetRectangleScanArea(size);

            return new DriftCompensationSettings(rectangleScanArea.ToRectangleF());
        }
    }
}
