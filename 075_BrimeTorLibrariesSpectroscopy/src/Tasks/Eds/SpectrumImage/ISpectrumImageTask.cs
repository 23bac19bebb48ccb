using System;
using System.Collections.Generic;
using BrimeTor.Libraries.Spectroscopy.DataAccess;

namespace BrimeTor.Libraries.Spectroscopy.Tasks.Eds.SpectrumImage
{
    /// <summary>
    /// Acquires an EDS spectrum image; its data arrives through DataAccessors.
    /// </summary>
    public interface ISpectrumImageTask : IDisposable
    {
        void RunAcquisition();

        IEnumerable<IDataAccessor> DataAccessors { get; }
    }
}
