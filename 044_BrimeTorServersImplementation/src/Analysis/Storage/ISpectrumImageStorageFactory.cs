using System.Collections.Generic;
using BrimeTor.Libraries.Spectroscopy.DataAccess;
using BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage;

namespace BrimeTor.Servers.Implementation.Analysis.Storage
{
    /// <summary>
    /// Storage settings are derived from the task settings first and then passed to
    /// CreateSpectrumImageStorage.
    /// </summary>
    public interface ISpectrumImageStorageFactory
    {
        SpectrumImageStorageSettings CreateSpectrumImageStorageSettings(SpectrumImageTaskSettings spectrumImageTaskSettings);

        ISpectrumImageStorage CreateSpectrumImageStorage(IEnumerable<IDataAccessor> dataAccessors, SpectrumImageStorageSettings spectrumImageStorageSettings);
    }
}
