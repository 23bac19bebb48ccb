/*
 * Runs one live EDS spectrum acquisition and captures the summed spectrum with converted metadata.
 * The constructor creates the detector context for the chosen dispersion, shaping time and
 * segments, then opens a snapshot data accessor on that context's output and subscribes to it.
 * RunAcquisition prepares the detector and beam, runs an EDX task until its stop criterion is met,
 * and then tells the accessor the acquisition finished. Result is set by the accessor's
 * data-received handler, not by RunAcquisition itself. Dispose releases the context, the accessor
 * and the result.
 */
using Rendario.Applications.Common.Omp.Interface;
using BrimeTor.Libraries.Spectroscopy.Extensions;
using System;
using System.Collections.Generic;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using Rendario.Common.Metadata.Interfaces.Quantified;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Imaging.Spectrum;

namespace BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum
{
    public class SingleAcquisitionTask : ISingleAcquisitionTask, IDisposable
    {
        private readonly SingleAcquisitionTaskSettings settings;
        private readonly Metadata.IMetadataConverter metadataConverter;
        private readonly IOptics optics;
        private readonly ISuperXDetectorContext superXContext;
        private readonly INotifiableDataAccessor dataAccessor;

        public SingleAcquisitionTask(
            SingleAcquisitionTaskSettings settings,
            IDataAccessorFactory dataAccessorFactory,
            Metadata.IMetadataConverter metadataConverter,
            IOptics optics)
        {
            this.settings = settings;
            this.metadataConverter = metadataConverter;
            this.optics = optics;

            // The context must exist before the accessor, because the accessor is created on the
            // context's Output.
            superXContext = CreateSuperXContext(settings);
            dataAccessor = CreateDataAccessor(superXContext, dataAccessorFactory);
            dataAccessor.OnDataReceived += DataAccessor_OnDataReceived;
        }

        public void Dispose()
        {
            superXContext.Dispose();
            dataAccessor.Dispose();
            Result?.Dispose();
        }

        private static ISuperXDetectorContext CreateSuperXContext(SingleAcquisitionTaskSettings settings)
        {
            var superXContext = settings.EdsDetector.CreateContext(settings.Dispersion, settings.ShapingTime);
            superXContext.SetSegments(settings.DetectorSegmentIds);
            return superXContext;
        }

        private static INotifiableDataAccessor CreateDataAccessor(ISuperXDetectorContext superXContext, IDataAccessorFactory dataAccessorFactory)
        {
            return dataAccessorFactory.CreateEdsSpectrumAccessor(superXContext.Output, EdsStreamType.Summed, EdsSpectrumAccessorType.SnapshotFilter);
        }

        public void RunAcquisition()
        {
            settings.EdsDetector.InsertIfRetractable();
            optics.UnblankBeamIfBlanked();

            try
            {
                using (IEdxTask edsTask = settings.EdsDetector.CreateTask())
                {
                    edsTask.EdxDetectorContexts.Add(superXContext);
                    // The exposure time counts as real time or live time according to
                    // ExposureTimeType.
                    edsTask.StopCriterion = CreateStopCriterion(settings.ExposureTime, settings.ExposureTimeType);

                    edsTask.Start();
                    // Wait blocks until the task stops. Only then is the accessor notified, still
                    // inside the using block, so the task has not been disposed yet.
                    edsTask.Wait();
                    NotifyAcquisitionFinished();
                }
            }
            catch (EdxDetectorException e)
            {
                // The detector error is rethrown with only its cleaned message; the original
                // exception is not attached as the inner exception.
                throw new InvalidOperationException($"EDS acquisition failed (reason: {CleanErrorMessage(e.Message)}). Check the state of column valves and the detector.");
            }
        }

        private void DataAccessor_OnDataReceived(IDataAccess dataAccess)
        {
            // Any data other than an EDS spectrum throws, and a later callback overwrites Result.
            if (dataAccess is IEdsSpectrumAccess edsSpectrumAccess)
            {
                IMetadataQuantified convertedMetadata = metadataConverter.ConvertMetadata(edsSpectrumAccess.Metadata);
                Result = new DataWithMetadata<Rendario.Imaging.Spectrum.Spectrum, IMetadataQuantified>(
                    edsSpectrumAccess.Spectrum, convertedMetadata);
            }
            else
            {
                throw new NotSupportedException($"Data access type '{dataAccess.GetType()}' is not supported.");
            }
        }

        public DataWithMetadata<Rendario.Imaging.Spectrum.Spectrum, IMetadataQuantified> Result { get; private set; }

        /// <summary>
        /// Keeps the text after ": " only when the message splits into exactly two parts; for
        /// example, "Detector: valve closed" gives "valve closed". A message like "a: b: c", or one
        /// with no separator, is returned unchanged.
        /// </summary>
        private static string CleanErrorMessage(string errorMessage)
        {
            var splitErrorMessage = errorMessage.Split(new string[] { ": " }, StringSplitOptions.RemoveEmptyEntries);
            return splitErrorMessage.Length == 2 ? splitErrorMessage[1] : errorMessage;
        }

        private static IEdxStopCriterion CreateStopCriterion(double exposureTime, ExposureTimeType exposureTimeType)
        {
            switch (exposureTimeType)
            {
                case ExposureTimeType.RealTime:
                    return new EdxRealTimeCriterion { RealTime = exposureTime };

                case ExposureTimeType.LiveTime:
                    return new EdxLiveTimeCriterion { LiveTime = exposureTime };

                // Any other exposure time type throws.
                default:
                    throw new NotSupportedException($"Exposure time type '{exposureTimeType}' is not supported.");
            }
        }

        private void NotifyAcquisitionFinished() => dataAccessor.NotifyAcquisitionFinished();
    }

    /// <summary>
    /// Immutable settings; DetectorSegmentIds defaults to null and is passed straight to the
    /// context's SetSegments.
    /// </summary>
    public class SingleAcquisitionTaskSettings
    {
        public SingleAcquisitionTaskSettings(
            ISuperXDetector edsDetector,
            double dispersion,
            double shapingTime,
            double exposureTime,
            ExposureTimeType exposureTimeType,
            IReadOnlyCollection<int> detectorSegmentIds = null)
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

        public IReadOnlyCollection<int> DetectorSegmentIds { get; }
    }
}
