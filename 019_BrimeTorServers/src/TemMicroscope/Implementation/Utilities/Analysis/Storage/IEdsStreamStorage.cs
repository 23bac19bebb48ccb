/*
 * Disposable EDS stream storage; FinalizeStorage takes the stream task settings and returns a
 * string.
 */
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis.Storage
{
    public interface IEdsStreamStorage : System.IDisposable
    {
        string FinalizeStorage(EdsStreamTaskSettings settings);
    }
}
