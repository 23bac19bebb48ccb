/*
 * Factory contract creating an IEdsStreamStorage for a given EDS stream task.
 */
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis.Storage
{
    public interface IEdsStreamStorageFactory
    {
        IEdsStreamStorage CreateEdsStreamStorage(IEdsStreamTask edsStreamTask);
    }
}
