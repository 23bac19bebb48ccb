/*
 * Builds an EDS single-spectrum result from the settings, generating the counts here rather than
 * measuring them. RunAcquisition first validates the settings. It then creates a UInt32 spectrum
 * in which each bin holds its own index. That spectrum is paired with metadata taken from
 * GetMetadataTask and extended with one detector entry per segment. Result stays null until
 * RunAcquisition succeeds, and Dispose releases it.
 */
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.TemCommon.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using Rendario.Applications.Common.Tasks;
using Rendario.Common.Metadata;
using Rendario.Common.Quantities;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Common.Metadata.Interfaces.Quantified;
using DataWithMetadata = BrimeTor.Libraries.Spectroscopy.Primitives.DataWithMetadata<Rendario.Imaging.Spectrum.Spectrum, Rendario.Common.Metadata.Interfaces.Quantified.IMetadataQuantified>;

namespace BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum.Offline
{
    public class SingleAcquisitionTask : ISingleAcquisitionTask, IDisposable
    {
        private readonly SingleAcquisitionTaskSettings settings;

        public SingleAcquisitionTask(SingleAcquisitionTaskSettings settings)
        {
            this.settings = settings;
        }

        public void RunAcquisition()
        {
            ValidateSettings(settings);
            var spectrum = CreateSpectrum(settings);
            var metadataQuantified = CreateMetadataQuantified(settings);
            Result = new DataWithMetadata(spectrum, metadataQuantified);
        }

        public void Dispose()
        {
            Result?.Dispose();
        }

        public DataWithMetadata Result { get; private set; }

        /// <summary>
        /// Shaping time and dispersion must each match one of the detector's supported values
        /// within 1e-9; for example, 5.0000000001 matches 5 but 5.001 does not. A null segment list
        /// passes, but an empty one is rejected.
        /// </summary>
        private static void ValidateSettings(SingleAcquisitionTaskSettings settings)
        {
            void ValueSupportedCheck(double[] supportedValues, double value, string valueName)
            {
                if (!supportedValues.Contains(value, Comparer.GetToleranceEqualityComparer(1e-9)))
                {
                    throw new ArgumentException($"{valueName} value is not valid.");
                }
            }

            ValueSupportedCheck(settings.EdsDetector.ShapingTimes, settings.ShapingTime, "Shaping time");
            ValueSupportedCheck(settings.EdsDetector.Dispersions, settings.Dispersion, "Dispersion");
            if (settings.DetectorSegmentIds != null && settings.DetectorSegmentIds.Count == 0)
            {
                throw new ArgumentException("At least one segment has to be selected.");
            }
        }

        private static Rendario.Imaging.Spectrum.Spectrum CreateSpectrum(SingleAcquisitionTaskSettings settings)
        {
            // The detector's last listed bin count is used; for example, BinCounts of 2048 and
            // 4096 give 4096 bins holding 0 to 4095. An empty list makes Last throw.
            var binCount = settings.EdsDetector.BinCounts.Last();
            var supportedEncoding = Rendario.Imaging.Spectrum.SpectrumEncoding.UInt32;
            var spectrumInfo = new Rendario.Imaging.Spectrum.SpectrumInfo(settings.Dispersion, 0, 0, new Rendario.Imaging.Spectrum.EdxSpectrumAcquisitionInfo());
            Rendario.Imaging.Spectrum.Spectrum spectrum = new Rendario.Imaging.Spectrum.Spectrum(supportedEncoding, binCount, spectrumInfo);
            using (var spectrumData = spectrum.GetDataAccess<uint>())
            {
                for (int i = 0; i < spectrum.BinCount; i++)
                {
                    spectrumData[i] = (uint)i;
                }
                // The data accessor is disposed on the way out, before the caller receives the
                // spectrum.
                return spectrum;
            }
        }

        private static MetadataQuantified CreateMetadataQuantified(SingleAcquisitionTaskSettings settings)
        {
            var getMetadataTask = new GetMetadataTask();
            getMetadataTask.Execute();
            var baseMetadata = getMetadataTask.Result;

            // The cast throws InvalidCastException if the task's result is some other metadata
            // type.
            var metadata = (MetadataQuantified)baseMetadata;
            metadata.BinaryResult.Detector = settings.EdsDetector.Name;
            // Select is lazy, so the segment entries are built only when AddRange enumerates them.
            metadata.Detectors.AddRange(CreateAnalyticalDetectorMetadata(settings));
            return metadata;
        }

        private static IEnumerable<AnalyticalDetectorQuantified> CreateAnalyticalDetectorMetadata(SingleAcquisitionTaskSettings settings)
        {
            return settings.EdsDetector.Segments.Select(segment =>
            {
                // The name joins the commercial name and segment ID, so "X" and 3 give "X3". A
                // segment is enabled when no ID list was given or when its ID is listed. At most
                // one of RealTime and LiveTime gets the exposure time, matching ExposureTimeType,
                // and the other stays null.
                var metadataSegment = new AnalyticalDetectorQuantified
                {
                    DetectorName = $"{settings.EdsDetector.CommercialName}{segment.SegmentId}",
                    DetectorType = "AnalyticalDetector",
                    Inserted = settings.EdsDetector.InsertionState == DetectorInsertionState.Inserted,
                    Enabled = settings.DetectorSegmentIds == null || settings.DetectorSegmentIds.Any(id => id == segment.SegmentId),
                    Dispersion = new ElectronVolt(settings.Dispersion),
                    InputCountRate = new Frequency(segment.InputCountRate),
                    OutputCountRate = new Frequency(segment.OutputCountRate),
                    RealTime = settings.ExposureTimeType == ExposureTimeType.RealTime ? new Time(settings.ExposureTime) : null,
                    LiveTime = settings.ExposureTimeType == ExposureTimeType.LiveTime ? new Time(settings.ExposureTime) : null
                };
                return metadataSegment;
            });
        }
    }
}
