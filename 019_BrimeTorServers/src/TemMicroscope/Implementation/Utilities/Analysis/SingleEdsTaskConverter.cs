/*
 * Translates a single-spectrum EDS request into library task settings, and translates the finished
 * task result back into an adorned spectrum. Settings conversion resolves the detector through the
 * detector provider and maps segment handles to segment ids. It also converts the exposure time
 * type into its EDS counterpart. Result conversion hands the spectrum and the quantified metadata
 * to the adorned spectrum factory.
 */
using BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum;
using BrimeTor.Libraries.TemMicroscope.DynamicObjects.Handles;
using BrimeTor.Libraries.TemMicroscope.Structures;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Converters;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors.MultiSegment;
using System.Collections.Generic;
using System.Linq;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis
{
    public class SingleEdsTaskConverter : ISingleEdsTaskConverter
    {
        private readonly IEdsDetectorProvider edsDetectorProvider;
        private readonly IEdsSegmentNameConverter edsSegmentNameConverter;
        private readonly IAdornedSpectrumFactory adornedSpectrumFactory;

        public SingleEdsTaskConverter(IEdsDetectorProvider edsDetectorProvider, IEdsSegmentNameConverter edsSegmentNameConverter, IAdornedSpectrumFactory adornedSpectrumFactory)
        {
            this.edsDetectorProvider = edsDetectorProvider;
            this.edsSegmentNameConverter = edsSegmentNameConverter;
            this.adornedSpectrumFactory = adornedSpectrumFactory;
        }

        /// <summary>
        /// Unlike the stream conversion, no value is range-checked here. Dispersion, shaping time
        /// and exposure time are passed on unchanged.
        /// </summary>
        public SingleEdsTaskSettings ConvertSettings(EdsAcquisitionSettings settings)
        {
            var edsDetector = edsDetectorProvider.GetEdsDetector(settings.EdsDetector);
            List<int> detectorSegments = ConvertSegments(settings.DetectorSegments);
            return new SingleEdsTaskSettings(edsDetector, 
                                             settings.Dispersion, 
                                             settings.ShapingTime , 
                                             settings.ExposureTime,
                                             settings.ExposureTimeType.ToEdsExposureTimeType(),
                                             detectorSegments);
        }

        /// <summary>
        /// Null stays null. Otherwise each handle's segment name is looked up as an id, keeping
        /// list order, so two handles with the same name give the same id twice.
        /// </summary>
        private List<int> ConvertSegments(List<EdsDetectorSegmentHandle> detectorSegments)
        {
            if (detectorSegments == null)
            {
                return null;
            }

            return detectorSegments.Select(segmentHandle => edsSegmentNameConverter.GetSegmentId(segmentHandle.ToSegmentId().SegmentName)).ToList();
        }

        /// <summary>
        /// Delegates entirely to the adorned spectrum factory, which reads every bin as a uint and
        /// packs the values into bytes.
        /// </summary>
        public AdornedSpectrum ConvertResult(SingleEdsTaskResult result)
        {
            return adornedSpectrumFactory.CreateAdornedSpectrum(result.Spectrum, result.MetadataQuantified);
        }
    }
}
