/*
 * Acquires EELS spectra through a single-acquisition mode obtained from the detector's IOM source.
 * The constructor validates the exposure list, writes it as multi-EELS exposure parameters,
 * creates the spectrum accessor and subscribes to its data event. RunAcquisition unblanks the
 * beam, starts the acquisition and blocks until it completes, while each received spectrum is
 * paired with collected metadata and appended to Results. Dispose releases those results and then
 * the accessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.DataAccess.Structures;
using BrimeTor.Libraries.Spectroscopy.Extensions;
using BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using Rendario.Applications.Common.Omp.Interface;
using Rendario.Common.Metadata.Interfaces.Quantified;
using Iom4AcquisitionRCW;

namespace BrimeTor.Libraries.Spectroscopy.Tasks.Eels.Spectrum
{
    public class SpectrumAcquisitionTask : ISpectrumAcquisitionTask
    {
        private readonly SpectrumAcquisitionTaskSettings settings;
        private readonly IMetadataCollector metadataCollector;
        private readonly IOptics optics;
        /// <summary>
        /// The configured single-acquisition object, from which control and exposure capabilities
        /// are queried.
        /// </summary>
        private readonly object acquisitionContext;
        private readonly INotifiableDataAccessor eelsSpectrumAccessor;
        /// <summary>
        /// Filled by the data event in arrival order, so one entry per received spectrum.
        /// </summary>
        private readonly List<DataWithMetadata<Primitives.EelsSpectrum, IMetadataQuantified>> results = new List<DataWithMetadata<Primitives.EelsSpectrum, IMetadataQuantified>>();

        public SpectrumAcquisitionTask(SpectrumAcquisitionTaskSettings settings,
                                       IDataAccessorFactory dataAccessorFactory,
                                       IMetadataCollector metadataCollector,
                                       IOptics optics)
        {
            this.settings = settings;
            this.metadataCollector = metadataCollector;
            this.optics = optics;

            // The acquisition is fully configured before the accessor is created on it, and the
            // handler is attached before RunAcquisition starts, so no spectrum can arrive
            // unobserved.
            acquisitionContext = CreateAcquisitionContext(settings);
            eelsSpectrumAccessor = dataAccessorFactory.CreateEelsSpectrumAccessor(acquisitionContext);
            eelsSpectrumAccessor.OnDataReceived += DataAccessor_OnDataReceived;
        }

        public void Dispose()
        {
            foreach (var result in Results)
            {
                result.Dispose();
            }

            eelsSpectrumAccessor.Dispose();
        }

        public void RunAcquisition()
        {
            optics.UnblankBeamIfBlanked();

            var acquisitionControl = acquisitionContext.GetCapability<IAcquisitionControl>();
            // Start returns an object whose tracker capability is used to block until the run
            // ends.
            var acquisitionControlTracker = acquisitionControl.Start().GetCapability<IAcquisitionControlTracker>();

            acquisitionControlTracker.WaitForCompleted();
            // The accessor is notified only after the tracker reports completion.
            eelsSpectrumAccessor.NotifyAcquisitionFinished();
        }

        private void DataAccessor_OnDataReceived(IDataAccess dataAccess)
        {
            if (dataAccess is IEelsSpectrumAccess eelsSpectrumAccess)
            {
                results.Add(new DataWithMetadata<Primitives.EelsSpectrum, IMetadataQuantified>(
                    eelsSpectrumAccess.EelsSpectrum,
                    metadataCollector.CollectMetadata(eelsSpectrumAccess.DynamicMetadata, settings.EelsDetector.Name)));
            }
            else
            {
                // Any other access type throws from inside the event handler, back to whatever
                // raised the event.
                throw new NotSupportedException($"Data access type '{dataAccess.GetType()}' is not supported.");
            }
        }

        /// <summary>
        /// Exposes the live list, so callers see entries added during acquisition; the entries are
        /// disposed along with the task.
        /// </summary>
        public IReadOnlyList<DataWithMetadata<Primitives.EelsSpectrum, IMetadataQuantified>> Results => results;

        private static object CreateAcquisitionContext(SpectrumAcquisitionTaskSettings settings)
        {
            var acquisition = CreateSingleAcquisition(settings.EelsDetector);
            SetAcquisitionParameters(acquisition, settings);

            return acquisition;
        }

        private static object CreateSingleAcquisition(IEelsDetector eelsDetector)
        {
            var acquisitionFactory = eelsDetector.IOMSource.GetCapability<IAcquisitionFactory>();
            var iidSingleAcquisition = typeof(ISingleAcquisition).GUID;

            // Checks the single-acquisition interface id before asking the factory to create that
            // mode.
            if (!acquisitionFactory.SupportsAcquisitionMode(iidSingleAcquisition))
            {
                throw new NotSupportedException("Device doesn't support single acquisition.");
            }

            return acquisitionFactory.CreateAcquisitionMode(iidSingleAcquisition);
        }

        private static void SetAcquisitionParameters(object acquisition, SpectrumAcquisitionTaskSettings settings)
        {
            var exposureSettings = acquisition.GetCapability<IExposureSettings>();
            // The created settings object must implement the multi-EELS interface; otherwise the
            // as-cast yields null and this throws.
            var multiEels = exposureSettings.CreateExposureSettings(typeof(IExposureSettingsMultiEELS).GUID) as IExposureSettingsMultiEELS
                                ?? throw new NotSupportedException("Exposure settings doesn't support multi EELS.");

            // Validation runs before anything is assigned, so a rejected list never reaches the
            // device settings.
            ValidateAcquisitionSettings(multiEels, settings);

            multiEels.ExposureParameters = settings.ExposureSettings.Select(e =>
                new ExposureSettingsMultiEELS
                {
                    frameExposureTime = e.ExposureTime,
                    numberOfFramesToAverage = (uint)e.FramesToAverage,
                    driftTubeEnergyOffset = e.DriftTubeEnergyOffset,
                }).ToArray();
        }

        private static void ValidateAcquisitionSettings(IExposureSettingsMultiEELS multiEels, SpectrumAcquisitionTaskSettings settings)
        {
            if (settings.ExposureSettings.Count == 0)
            {
                throw new InvalidOperationException("Exposure settings must have at least one element.");
            }

            // For example, with a maximum of 3 energy offsets, a list of 4 exposures is rejected
            // here.
            if (settings.ExposureSettings.Count > multiEels.MaximumNumberOfEnergyOffsets)
            {
                throw new NotSupportedException("Number of exposures can't exceed " +
                    $"{multiEels.MaximumNumberOfEnergyOffsets}.");
            }

            foreach (var exposureSetting in settings.ExposureSettings)
            {
                // Accepts 1 through the device maximum; with a maximum of 16, values 0 and 17 are
                // both rejected.
                if (exposureSetting.FramesToAverage <= 0 || exposureSetting.FramesToAverage > multiEels.MaximumNumberOfFramesToAverage)
                {
                    throw new NotSupportedException("Frames to average must be between 1 and " +
                        $"{multiEels.MaximumNumberOfFramesToAverage}, inclusive.");
                }

                if (!multiEels.SupportedFrameExposureTimeRange.ContainsValue(exposureSetting.ExposureTime))
                {
                    throw new NotSupportedException("Exposure time must be between " +
                        $"{multiEels.SupportedFrameExposureTimeRange.minimum} and " +
                        $"{multiEels.SupportedFrameExposureTimeRange.maximum}, inclusive.");
                }

                // Only negative offsets are rejected; an offset of exactly 0 passes.
                if (exposureSetting.DriftTubeEnergyOffset < 0)
                {
                    throw new NotSupportedException("Drift tube energy offset must be greater than 0.");
                }
            }
        }
    }

    public class SpectrumAcquisitionTaskSettings
    {
        public SpectrumAcquisitionTaskSettings(IEelsDetector eelsDetector,
                                               IEnumerable<ExposureSettings> exposureSettings)
        {
            EelsDetector = eelsDetector;
            // Copies the sequence once at construction, so later changes to the caller's source
            // don't alter the settings.
            ExposureSettings = exposureSettings.ToList();
        }

        public IEelsDetector EelsDetector { get; }

        public IReadOnlyList<ExposureSettings> ExposureSettings { get; }
    }

    public class ExposureSettings
    {
        public double ExposureTime { get; }

        public int FramesToAverage { get; }

        public double DriftTubeEnergyOffset { get; }

        public ExposureSettings(double exposureTime, int framesToAverage, double driftTubeEnergyOffset)
        {
            ExposureTime = exposureTime;
            FramesToAverage = framesToAverage;
            DriftTubeEnergyOffset = driftTubeEnergyOffset;
        }
    }
}
