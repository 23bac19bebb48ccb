using System.Collections.Generic;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Servers.Implementation.Files.Emd;

namespace BrimeTor.Servers.Implementation.Analysis.Storage
{
    public interface IDataBufferFactory
    {
        /// <summary>
        /// Pairs one EMD file with the data accessors and the storage settings for that buffer.
        /// </summary>
        IDataBuffer CreateDataBuffer(IEmdFile emdFile, IEnumerable<IDataAccessor> dataAccessors, SpectrumImageStorageSettings spectrumImageStorageSettings);
    }
}
