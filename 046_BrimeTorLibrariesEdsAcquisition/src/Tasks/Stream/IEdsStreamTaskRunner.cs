/*
 * Abstracts running a stream acquisition from a scan task, a SuperX context and STEM detector
 * contexts, with a disposable stack supplied by the caller.
 */
using System.Collections.Generic;
using BrimeTor.ComUtilities;
using Rendario.Applications.Common.Omp.Interface;

namespace BrimeTor.Libraries.EdsAcquisition.Tasks.Stream
{
    public interface IEdsStreamTaskRunner
    {
        EdsStreamTaskRunnerResult RunTask(IScanTask scanTask, ISuperXDetectorContext superXContext, IReadOnlyList<IStemDetectorContext> stemContexts, IDisposableStack disposableStack);
    }
}
