/*
 * Builds storage for a spectrum image acquisition. A storage gets the next path from the file
 * cache along with its id, creates an EMD file at that path, then builds a data buffer over that
 * file. The buffer's constructor prepares the file and subscribes to the accessors, so data can
 * flow as soon as this method returns. The storage reports the cache id, not the path.
 */
using System.Collections.Generic;

using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;
using BrimeTor.Servers.Implementation.Files.Emd;

namespace BrimeTor.Servers.Implementation.Analysis.Storage
{
    public class SpectrumImageStorageFactory : ISpectrumImageStorageFactory
    {
        private readonly IEmdFileCache emdFileCache;
        private readonly IEmdFileFactory emdFileFactory;
        private readonly IDataBufferFactory dataBufferFactory;

        public SpectrumImageStorageFactory(IEmdFileCache emdFileCache, IEmdFileFactory emdFileFactory, IDataBufferFactory dataBufferFactory)
        {
            this.emdFileCache = emdFileCache;
            this.emdFileFactory = emdFileFactory;
            this.dataBufferFactory = dataBufferFactory;
        }

        public SpectrumImageStorageSettings CreateSpectrumImageStorageSettings(SpectrumImageTaskSettings spectrumImageTaskSettings)
        {
            // The buffer later reads the frame count and scan area from these settings to set up
            // the EMD file.
            return new SpectrumImageStorageSettings(spectrumImageTaskSettings);
        }

        public ISpectrumImageStorage CreateSpectrumImageStorage(IEnumerable<IDataAccessor> dataAccessors, SpectrumImageStorageSettings spectrumImageStorageSettings)
        {
            string emdFilePath = emdFileCache.GetNextFilePath();
            string emdFileId = emdFileCache.GetFileId(emdFilePath);
            var emdFile = emdFileFactory.CreateEmdFile(emdFilePath);
            var dataBuffer = dataBufferFactory.CreateDataBuffer(emdFile, dataAccessors, spectrumImageStorageSettings);

            return new SpectrumImageStorage(emdFile, dataBuffer, emdFileId);
        }
    }
}
