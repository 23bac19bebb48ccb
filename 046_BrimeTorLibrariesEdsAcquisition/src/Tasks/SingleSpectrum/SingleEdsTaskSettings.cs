/*
 * Immutable inputs for SingleEdsTask: the detector to insert and acquire with, and the dispersion
 * and shaping time for its context. They also include the exposure time, which ExposureTimeType
 * turns into a real-time or live-time stop criterion, and optional segment ids.
 */
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using Rendario.Applications.Common.Omp.Interface;
using System.Collections.Generic;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum
{
    public class SingleEdsTaskSettings
    {
        /// <summary>
        /// detectorSegmentIds defaults to null and is passed unchanged to the context's
        /// SetSegments.
        /// </summary>
        public SingleEdsTaskSettings(ISuperXDetector edsDetector, double dispersion, double shapingTime, double exposureTime, ExposureTimeType exposureTimeType, IReadOnlyCollection<int>? detectorSegmentIds = null)
        {
            EdsDetector = edsDetector;
            Dispersion = dispersion;
            ShapingTime = shapingTime;
            ExposureTime = exposureTime;
            ExposureTimeType = exposureTimeType;
            DetectorSegmentIds = detectorSegmentIds;
        }

        public ISuperXDetector EdsDetector { get; }
        public double Dispersion { get; }
        public double ShapingTime { get; }
        public double ExposureTime { get; }
        public ExposureTimeType ExposureTimeType { get; }
        public IReadOnlyCollection<int>? DetectorSegmentIds { get; }
    }
}
