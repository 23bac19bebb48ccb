/*
 * Builds one storage object per EDS stream task. It asks the EMD file cache for the next file
 * path, derives the storage id from that path, and creates the EMD file there. It then hands the
 * file, the id and the task to a new storage. That storage also shares the factory's metadata
 * injector and segment name converter.
 */
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Detectors.MultiSegment;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Files.Emd;
using BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Imaging;
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis.Storage
{
    public class EdsStreamStorageFactory : IEdsStreamStorageFactory
    {
        private readonly IEmdFileCache emdFileCache;
        private readonly IEmdFileFactory emdFileFactory;
        private readonly IMetadataInjector metadataInjector;
        private readonly IScanningSegmentNameConverter scanningSegmentNameConverter;

        public EdsStreamStorageFactory(IEmdFileCache emdFileCache, IEmdFileFactory emdFileFactory, IMetadataInjector metadataInjector, IScanningSegmentNameConverter scanningSegmentNameConverter)
        {
            this.emdFileCache = emdFileCache;
            this.emdFileFactory = emdFileFactory;
            this.metadataInjector = metadataInjector;
            this.scanningSegmentNameConverter = scanningSegmentNameConverter;
        }

        /// <summary>
        /// The file is created right away, before the task has any result. The returned storage
        /// holds the file and releases it when disposed.
        /// </summary>
        public IEdsStreamStorage CreateEdsStreamStorage(IEdsStreamTask edsStreamTask)
        {
            string storagePath = emdFileCache.GetNextFilePath();
            string storageId = emdFileCache.GetFileId(storagePath);
            IEmdFile emdFile = emdFileFactory.CreateEmdFile(storagePath);
            return new EdsStreamStorage(metadataInjector, scanningSegmentNameConverter, emdFile, edsStreamTask, storageId);
        }
    }
}
