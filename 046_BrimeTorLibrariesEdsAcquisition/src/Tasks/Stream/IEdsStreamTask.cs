/*
 * Disposable streaming EDS acquisition: run it with settings, then read Result.
 */
using System;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Stream
{
    public interface IEdsStreamTask : IDisposable
    {
        void RunAcquisition(EdsStreamTaskSettings settings);
        EdsStreamTaskResult Result { get; }
    }
}
