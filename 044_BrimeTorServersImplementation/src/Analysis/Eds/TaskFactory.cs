/*
 * Creates EDS acquisition tasks from converted settings and chooses the task type by whether the
 * server is in offline mode. A single-spectrum request gets an offline task built from the
 * settings alone when offline. Otherwise it gets a live task that also receives the data accessor
 * factory, metadata converter and optics. Spectrum-image tasks exist only online and get the
 * drift-compensable scan factory, drift compensator factory and COM releaser as well. The factory
 * holds no state of its own beyond these injected services, which it passes into every task it
 * creates.
 */
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation;
using BrimeTor.Libraries.Spectroscopy.Scan.DriftCompensation.Task;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using BrimeTor.Servers.Implementation.Offline;
using Rendario.Applications.Common.Omp.Interface;
using System;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using BrimeTor.ComUtilities;

namespace BrimeTor.Servers.Implementation.Analysis.Eds
{
    public class TaskFactory : ITaskFactory
    {
        private readonly IOfflineProvider offlineProvider;
        private readonly IDriftCompensableScanTaskFactory driftCompensableScanTaskFactory;
        private readonly IMetadataConverter metadataConverter;
        private readonly IOptics optics;
        private readonly IDriftCompensatorFactory driftCompensatorFactory;
        private readonly IDataAccessorFactory dataAccessorFactory;
        private readonly IComReleaser comReleaser;

        public TaskFactory(IOfflineProvider offlineProvider, IDriftCompensableScanTaskFactory driftCompensableScanTaskFactory, IMetadataConverter metadataConverter, IOptics optics, IDriftCompensatorFactory driftCompensatorFactory, IDataAccessorFactory dataAccessorFactory, IComReleaser comReleaser)
        {
            this.offlineProvider = offlineProvider;
            this.driftCompensableScanTaskFactory = driftCompensableScanTaskFactory;
            this.metadataConverter = metadataConverter;
            this.optics = optics;
            this.driftCompensatorFactory = driftCompensatorFactory;
            this.dataAccessorFactory = dataAccessorFactory;
            this.comReleaser = comReleaser;
        }

        /// <summary>
        /// Offline mode is read on each call, so switching modes takes effect for the next task
        /// created.
        /// </summary>
        public ISingleAcquisitionTask CreateSingleAcquisitionTask(SingleAcquisitionTaskSettings settings)
        {
            if (offlineProvider.InOfflineMode)
            {
                return new BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum.Offline.SingleAcquisitionTask(settings);
            }

            return new BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SingleSpectrum.SingleAcquisitionTask(settings, dataAccessorFactory, metadataConverter, optics);
        }

        /// <summary>
        /// There is no offline spectrum-image task, so offline mode raises NotSupportedException
        /// and no task is created.
        /// </summary>
        public ISpectrumImageTask CreateSpectrumImageTask(SpectrumImageTaskSettings settings)
        {
            if (offlineProvider.InOfflineMode)
            {
                throw new NotSupportedException("EDS spectrum image is not available in offline mode.");
            }

            return new BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage.SpectrumImageTask(settings, driftCompensableScanTaskFactory, optics, driftCompensatorFactory, dataAccessorFactory, comReleaser);
        }
    }
}
