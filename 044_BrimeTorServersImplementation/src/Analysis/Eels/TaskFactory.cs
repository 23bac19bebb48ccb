/*
 * Creates EELS spectrum acquisition tasks that carry the data accessor factory, metadata collector
 * and optics. Creation is refused in offline mode.
 */
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.Metadata.DataTransport;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eels.Spectrum;
using BrimeTor.Servers.Implementation.Offline;
using Rendario.Applications.Common.Omp.Interface;
using System;

namespace BrimeTor.Servers.Implementation.Analysis.Eels
{
    public class TaskFactory : ITaskFactory
    {
        private readonly IOfflineProvider offlineProvider;
        private readonly IDataAccessorFactory dataAccessorFactory;
        private readonly IMetadataCollector metadataCollector;
        private readonly IOptics optics;

        public TaskFactory(IOfflineProvider offlineProvider, IDataAccessorFactory dataAccessorFactory, IMetadataCollector metadataCollector, IOptics optics)
        {
            this.offlineProvider = offlineProvider;
            this.dataAccessorFactory = dataAccessorFactory;
            this.metadataCollector = metadataCollector;
            this.optics = optics;
        }

        /// <summary>
        /// Offline mode is checked on every call and raises NotSupportedException there. Otherwise
        /// a new live task is returned for the given settings.
        /// </summary>
        public ISpectrumAcquisitionTask CreateSpectrumAcquisitionTask(SpectrumAcquisitionTaskSettings settings)
        {
            if (offlineProvider.InOfflineMode)
            {
                throw new NotSupportedException("EELS spectrum acquisition is not available in offline mode.");
            }

            return new SpectrumAcquisitionTask(settings, dataAccessorFactory, metadataCollector, optics);
        }
    }
}
