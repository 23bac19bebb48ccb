/*
 * Produces a single-spectrum result without reading detector counts. It first checks the settings
 * against the detector's supported values. It then builds a synthetic ramp spectrum and pairs it
 * with metadata from a metadata task, extended with one analytical-detector entry per detector
 * segment.
 */
using System;
using System.Linq;
using BrimeTor.Libraries.EdsAcquisition.Primitives;
using BrimeTor.Libraries.EdsAcquisition.Tasks.Extensions;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Applications.Common.Tasks;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using Rendario.Imaging.Spectrum;
using Rendario.SharedObjects;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum.Offline
{
    public class SingleEdsTask : ISingleEdsTask
    {
        public SingleEdsTaskResult RunAcquisition(SingleEdsTaskSettings settings)
        {
            ValidateSettings(settings);

            var takenSpectrum = CreateSpectrum(settings);
            var metadataQuantified = CreateMetadataQuantified(settings);
            return new SingleEdsTaskResult(takenSpectrum, metadataQuantified);
        }

        private void ValidateSettings(SingleEdsTaskSettings settings)
        {
            void ValueSupportedCheck(double[] supportedValues, double value, string valueName)
            {
                // Compares with a tolerance of 1e-9 instead of exact equality, so tiny
                // floating-point differences from a supported value still pass.
                bool valueSupported = supportedValues.Contains(value, BrimeTor.TemCommon.Tools.Comparer.GetToleranceEqualityComparer(1e-09));
                if (!valueSupported)
                {
                    throw new ArgumentException(valueName + " value is not valid.");
                }
            }

            ValueSupportedCheck(settings.EdsDetector.ShapingTimes, settings.ShapingTime, "Shaping time");
            ValueSupportedCheck(settings.EdsDetector.Dispersions, settings.Dispersion, "Dispersion");
            // A null segment list means all segments; only an explicitly empty list is rejected.
            if (settings.DetectorSegmentIds != null && settings.DetectorSegmentIds.Count == 0)
            {
                throw new ArgumentException("At least one segment has to be selected.");
            }
        }

        private Spectrum CreateSpectrum(SingleEdsTaskSettings settings)
        {
            // The channel count is the last listed bin count; Last throws if the list is empty.
            int maximumChannels = settings.EdsDetector.BinCounts.Last();
            var spectrum = new Spectrum(SpectrumEncoding.UInt32, maximumChannels, new SpectrumInfo(settings.Dispersion, 0.0, 0.0, new EdxSpectrumAcquisitionInfo()));
            using(var spectrumData = spectrum.GetDataAccess<uint>())
            {
                for(int channelNumber = 0; channelNumber < spectrum.BinCount; channelNumber++)
                {
                    // Each channel holds its own index, so channel 5 contains 5, giving a ramp
                    // instead of measured counts.
                    spectrumData[channelNumber] = (uint)channelNumber;
                }
                return spectrum;
            }
        }

        private MetadataQuantified CreateMetadataQuantified(SingleEdsTaskSettings settings)
        {
            var getMetadataTask = new GetMetadataTask();
            getMetadataTask.Execute();
            var microscopeData = getMetadataTask.Result;
            // This cast throws InvalidCastException if the task result is not a
            // MetadataQuantified.
            var metadataQuantified = (MetadataQuantified)microscopeData;

            metadataQuantified.BinaryResult.Detector = settings.EdsDetector.Name;
            // Appends to whatever detectors the metadata task already reported.
            metadataQuantified.Detectors.AddRange(CreateAnalyticalDetectorMetadata(settings));

            return metadataQuantified;
        }

        private System.Collections.Generic.IEnumerable<AnalyticalDetectorQuantified> CreateAnalyticalDetectorMetadata(SingleEdsTaskSettings settings)
        {
            // Builds one entry per segment, named as commercial name plus segment ID. A segment is
            // enabled when no ID list is given or when its ID is listed. The exposure time goes
            // into RealTime or LiveTime according to its type, and the other stays null.
            return settings.EdsDetector.Segments.Select(segment => new AnalyticalDetectorQuantified()
            {
                DetectorName = $"{settings.EdsDetector.CommercialName}{segment.SegmentId}",
                DetectorType = "AnalyticalDetector",
                Inserted = settings.EdsDetector.InsertionState == DetectorInsertionState.KDetectorInserted,
                Enabled = settings.DetectorSegmentIds == null || settings.DetectorSegmentIds.Any(id => id == segment.SegmentId),
                Dispersion = new ElectronVolt(settings.Dispersion),
                InputCountRate = new Frequency(segment.InputCountRate),
                OutputCountRate = new Frequency(segment.OutputCountRate),
                RealTime = settings.ExposureTimeType == ExposureTimeType.RealTime ? new Time(settings.ExposureTime) : null,
                LiveTime = settings.ExposureTimeType == ExposureTimeType.LiveTime ? new Time(settings.ExposureTime) : null
            });
        }
    }
}
