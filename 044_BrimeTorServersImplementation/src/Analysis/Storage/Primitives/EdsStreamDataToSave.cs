/*
 * Queues a raw EDS event-stream chunk for the EMD file. Save appends the data and then adds the
 * matching number of stream metadata entries, all sharing one converted metadata object. Dispose
 * holds nothing to free.
 */
using System;
using System.Linq;
using BrimeTor.Libraries.Spectroscopy.Primitives;
using BrimeTor.Servers.Implementation.Files.Emd;
using Rendario.Common.gen.Metadata;
using Rendario.Common.Metadata.Interfaces.Quantified;

namespace BrimeTor.Servers.Implementation.Analysis.Storage.Primitives
{
    internal class EdsStreamDataToSave : DataToSave
    {
        private readonly EdsStreamType edsStreamType;
        private readonly int numberOfFrames;
        private readonly byte[] dataChunk;
        private readonly IMetadata metadata;
        private readonly Func<IMetadata, IMetadataQuantified> convertMetadataCallback;

        public EdsStreamDataToSave(IEmdFile emdFile, EdsStreamType edsStreamType, int numberOfFrames, byte[] dataChunk, IMetadata metadata, Func<IMetadata, IMetadataQuantified> convertMetadataCallback) : base(emdFile)
        {
            this.edsStreamType = edsStreamType;
            this.numberOfFrames = numberOfFrames;
            this.dataChunk = dataChunk;
            this.metadata = metadata;
            this.convertMetadataCallback = convertMetadataCallback;
        }

        public override void Save()
        {
            int numberOfMetadataFrames = GetNumberOfMetadataFrames();

            if (numberOfMetadataFrames > 0)
            {
                // The metadata is converted once and the same result is appended for each frame.
                // When no frame is due, no conversion takes place.
                IMetadataQuantified convertedMetadata = convertMetadataCallback(metadata);
                foreach (int _ in Enumerable.Range(0, numberOfMetadataFrames))
                {
                    EmdFile.AppendStreamMetadata(edsStreamType, convertedMetadata);
                }
            }
        }

        /// <summary>
        /// With data, the frame count is whatever AppendStreamData returns. With an empty chunk,
        /// one metadata entry is added only while the file holds fewer than numberOfFrames. For
        /// example, with numberOfFrames 3 and 2 entries present, one is added; at 3 entries, none
        /// are added.
        /// </summary>
        private int GetNumberOfMetadataFrames()
        {
            if (dataChunk.Length > 0)
            {
                return EmdFile.AppendStreamData(edsStreamType, dataChunk);
            }
            if (EmdFile.CountStreamMetadataFrames(edsStreamType) < numberOfFrames)
            {
                return 1;
            }

            return 0;
        }

        public override void Dispose()
        {
        }
    }
}
