/*
 * Ties one EMD file to the buffer that fills it and to the file's id. FinalizeStorage flushes the
 * buffer before saving the file, so all pending data is written first, and then returns the id.
 * Dispose only disposes the file.
 */
using System;

using BrimeTor.Servers.Implementation.Files.Emd;

namespace BrimeTor.Servers.Implementation.Analysis.Storage
{
    public class SpectrumImageStorage : ISpectrumImageStorage, IDisposable
    {
        private readonly IEmdFile emdFile;
        private readonly string storageId;
        private readonly IDataBuffer dataBuffer;

        public SpectrumImageStorage(IEmdFile emdFile, IDataBuffer dataBuffer, string storageId)
        {
            this.emdFile = emdFile;
            this.dataBuffer = dataBuffer;
            this.storageId = storageId;
        }

        public void Dispose()
        {
            emdFile.Dispose();
        }

        public string FinalizeStorage()
        {
            dataBuffer.Flush();
            emdFile.Save();

            return storageId;
        }
    }
}
