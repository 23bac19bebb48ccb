/*
 * Creates EDS acquisition tasks, choosing the kind by the offline flag of the offline provider. In
 * offline mode a single-spectrum request gets an offline task. Online, it gets a live task built
 * from the injected runner, metadata converter and optics. Stream tasks are created only online
 * and throw in offline mode. The flag is read on every call, so the choice follows the current
 * mode rather than the mode at construction.
 */
using BrimeTor.ComUtilities;
using BrimeTor.Libraries.EdsAcquisition.Imaging;
using BrimeTor.Libraries.EdsAcquisition.Metadata;
using BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum;
using BrimeTor.Libraries.EdsAcquisition.Scan;
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Offline;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis
{
    public class EdsTaskFactory : IEdsTaskFactory
    {
        private readonly IOfflineProvider offlineProvider;
        private readonly IEdxTaskRunner edxTaskRunner;
        private readonly IScanTaskFactory scanTaskFactory;
        private readonly IEdsStreamTaskRunner edsStreamTaskRunner;
        private readonly IMetadataConverter metadataConverter;
        private readonly IOptics optics;
        private readonly IRawImageProcessing rawImageProcessing;
        private readonly IMarshalWrapper marshalWrapper;

        /// <summary>
        /// Dependencies are stored as given, with no null checks here.
        /// </summary>
        public EdsTaskFactory(IOfflineProvider offlineProvider,
                              IEdxTaskRunner edxTaskRunner,
                              IScanTaskFactory scanTaskFactory,
                              IEdsStreamTaskRunner edsStreamTaskRunner,
                              IMetadataConverter metadataConverter,
                              IOptics optics,
                              IRawImageProcessing rawImageProcessing,
                              IMarshalWrapper marshalWrapper)
        {
            this.offlineProvider = offlineProvider;
            this.edxTaskRunner = edxTaskRunner;
            this.metadataConverter = metadataConverter;
            this.optics = optics;
            this.rawImageProcessing = rawImageProcessing;
            this.scanTaskFactory = scanTaskFactory;
            this.edsStreamTaskRunner = edsStreamTaskRunner;
            this.marshalWrapper = marshalWrapper;
        }

        public ISingleEdsTask CreateSingleEdsTask()
        {
            if (offlineProvider.InOfflineMode)
            {
                // The offline single task is built with no arguments, so none of the runner,
                // converter or optics passed to this factory reach it.
                return new BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum.Offline.SingleEdsTask();
            }
            return new SingleEdsTask(edxTaskRunner, metadataConverter, optics);
        }
        public IEdsStreamTask CreateEdsStreamTask()
        {
            if (offlineProvider.InOfflineMode)
            {
                // No offline stream task exists, so callers must check the mode first or handle
                // NotSupportedException.
                throw new System.NotSupportedException("EDS stream is not available in the offline mode.");
            }
            return new EdsStreamTask(scanTaskFactory, edsStreamTaskRunner, metadataConverter, optics, rawImageProcessing, marshalWrapper);
        }
    }
}
