/*
 * Holds the metadata injector, metadata converter and segment name converter shared by all
 * buffers, and combines them with per-acquisition inputs to build a DataBuffer. Each call returns
 * a new buffer, which immediately prepares the given EMD file and subscribes to the given
 * accessors' events.
 */
using System.Collections.Generic;

using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.Metadata;
using BrimeTor.Servers.Implementation.Detectors.MultiSegment;
using BrimeTor.Servers.Implementation.Files.Emd;
using BrimeTor.Servers.Implementation.Metadata;

namespace BrimeTor.Servers.Implementation.Analysis.Storage
{
    public class DataBufferFactory : IDataBufferFactory
    {
        private readonly IMetadataInjector metadataInjector;
        private readonly IMetadataConverter metadataConverter;
        private readonly IScanningSegmentNameConverter scanningSegmentNameConverter;

        public DataBufferFactory(IMetadataInjector metadataInjector, IMetadataConverter metadataConverter, IScanningSegmentNameConverter scanningSegmentNameConverter)
        {
            this.metadataInjector = metadataInjector;
            this.metadataConverter = metadataConverter;
            this.scanningSegmentNameConverter = scanningSegmentNameConverter;
        }

        /// <summary>
        /// Calling this twice with the same accessors subscribes both buffers to their events.
        /// </summary>
        public IDataBuffer CreateDataBuffer(IEmdFile emdFile, IEnumerable<IDataAccessor> dataAccessors, SpectrumImageStorageSettings spectrumImageStorageSettings)
        {
            return new DataBuffer(metadataInjector, metadataConverter, scanningSegmentNameConverter, emdFile, dataAccessors, spectrumImageStorageSettings);
        }
    }
}
