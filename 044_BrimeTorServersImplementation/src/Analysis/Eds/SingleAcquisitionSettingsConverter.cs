/*
 * Builds single-spectrum EDS task settings from an acquisition request. The detector object comes
 * from the detector provider. Each requested segment handle is turned into a segment id, its name
 * is read, and the segment-name converter maps that name to a numeric segment index. Dispersion,
 * shaping time and exposure time pass through unchanged. The exposure-time type is converted to
 * its EDS form.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.Implementation.Converters;
using BrimeTor.Servers.Implementation.Detectors;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;

namespace BrimeTor.Servers.Implementation.Analysis.Eds
{
    public class SingleAcquisitionSettingsConverter : ISingleAcquisitionSettingsConverter
    {
        private readonly IEdsDetectorProvider edsDetectorProvider;
        private readonly IEdsSegmentNameConverter edsSegmentNameConverter;

        public SingleAcquisitionSettingsConverter(IEdsDetectorProvider edsDetectorProvider, IEdsSegmentNameConverter edsSegmentNameConverter)
        {
            this.edsDetectorProvider = edsDetectorProvider;
            this.edsSegmentNameConverter = edsSegmentNameConverter;
        }

        public SingleAcquisitionTaskSettings ConvertSettings(EdsAcquisitionSettings settings)
        {
            Rendario.Applications.Common.Omp.Interface.ISuperXDetector edsDetector = edsDetectorProvider.GetEdsDetector(settings.EdsDetector);

            List<int>? detectorSegments = ConvertSegments(settings.DetectorSegments);

            return new SingleAcquisitionTaskSettings(edsDetector, settings.Dispersion, settings.ShapingTime, settings.ExposureTime, settings.ExposureTimeType.ToEdsExposureTimeType(), detectorSegments);
        }

        /// <summary>
        /// A null list gives null, not an empty list. An empty list gives an empty list. Otherwise
        /// the result holds one index per handle, in the same order.
        /// </summary>
        private List<int>? ConvertSegments(List<EdsDetectorSegmentHandle>? detectorSegments)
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
    }
}
