/*
 * Factory contract producing EDS acquisition tasks, either a single-spectrum task or a stream
 * task, each created without arguments.
 */
using BrimeTor.Libraries.EdsAcquisition.Tasks.SingleSpectrum;
using BrimeTor.Libraries.EdsAcquisition.Tasks.Stream;
using BrimeTor.Libraries.TemMicroscope.Structures;

namespace BrimeTor.Servers.TemMicroscope.Implementation.Utilities.Analysis
{
    public interface IEdsTaskFactory
    {
        ISingleEdsTask CreateSingleEdsTask();
        IEdsStreamTask CreateEdsStreamTask();
    }
}
