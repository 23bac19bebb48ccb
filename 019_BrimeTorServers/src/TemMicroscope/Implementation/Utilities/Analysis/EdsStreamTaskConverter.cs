/*
 * Converts an EDS stream request into task settings for the EDS acquisition library. The detector
 * comes from the detector provider, and segment handles become numeric ids through the segment
 * name converter. Dwell time, scan size, scan area and STEM detector settings come from the STEM
 * settings converter, and each STEM detector setting is converted to its EDS form. Dispersion,
 * shaping time and frame count are taken straight from the request.
 */
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Acquisition;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors.MultiSegment;
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis
{
    public class EdsStreamTaskConverter : IEdsStreamTaskConverter
    {
        private readonly IEdsDetectorProvider edsDetectorProvider;
        private readonly IEdsSegmentNameConverter edsSegmentNameConverter;
        private readonly IStemSettingsConverter stemSettingsConverter;

        public EdsStreamTaskConverter(IEdsDetectorProvider edsDetectorProvider, IEdsSegmentNameConverter edsSegmentNameConverter, IStemSettingsConverter stemSettingsConverter)
        {
            this.edsDetectorProvider = edsDetectorProvider;
            this.edsSegmentNameConverter = edsSegmentNameConverter;
            this.stemSettingsConverter = stemSettingsConverter;
        }

        /// <summary>
        /// The detector, segments and STEM settings are all converted before the frame count is
        /// checked. A request with fewer than 1 frame therefore still runs those lookups, and only
        /// then throws InvalidOperationException.
        /// </summary>
        public EdsStreamTaskSettings ConvertSettings(EdsStreamSettings settings)
        {
            ISuperXDetector edsDetector = edsDetectorProvider.GetEdsDetector(settings.EdsDetector);
            List<int> detectorSegments = ConvertEdsSegments(settings.EdsDetectorSegments);
            var stemSettings = stemSettingsConverter.ConvertStemSettings(settings);
            List<BrimeTor.Libraries.EdsAcquisition.Tasks.Stream.StemDetectorSetting> stemDetectorSettings = stemSettings.StemDetectorSettings.Select(setting => setting.ConvertToEds()).ToList();

            // Zero or negative frame counts are rejected, and 1 is the smallest accepted value.
            if (settings.NumberOfFrames < 1)
            {
                throw new System.InvalidOperationException("Number of frames must be greater than 0.");
            }

            return new EdsStreamTaskSettings(stemDetectorSettings,
                                             edsDetector,
                                             settings.Dispersion,
                                             settings.ShapingTime,
                                             stemSettings.DwellTime,
                                             settings.NumberOfFrames,
                                             stemSettings.Size,
                                             stemSettings.RectangleScanArea,
                                             detectorSegments);
        }

        /// <summary>
        /// A null list is passed on as null, not as an empty list. Otherwise each handle becomes a
        /// segment id through its segment name, in the same order as the input.
        /// </summary>
        private List<int> ConvertEdsSegments(List<EdsDetectorSegmentHandle> detectorSegments)
        {
            if (detectorSegments == null)
            {
                return null;
            }
            return detectorSegments.Select(segmentHandle => edsSegmentNameConverter.GetSegmentId(segmentHandle.ToSegmentId().SegmentName)).ToList();
        }
    }
}
