using System;

namespace Evbera.AutoStar.Common.Task
{
    /// <summary>
    /// The standard task of a procedure: runs it, controls it and reports its progress.
    /// </summary>
    public interface ITask
    {
        string GetName();

        /// <summary>
        /// Runs the procedure and blocks until it is done; failure and abort come back as
        /// TaskFailedException and TaskAbortedException.
        /// </summary>
        void Execute();

        void Pause();

        void Resume();

        void Abort();

        /// <summary>
        /// Blocks until the task is not running or paused and returns the state it ended in.
        /// </summary>
        TaskState WaitInactive();

        void WaitHasStarted();

        bool CanPause();

        bool CanAbort();

        TaskState GetState();

        bool IsSupported();

        string GetNotSupportedReason();

        /// <summary>
        /// Progress as a fraction from 0 to 1.
        /// </summary>
        event EventHandler<double> SubscribeProgress;

        event EventHandler<string> SubscribeMessage;

        event EventHandler<TaskState> SubscribeStateChange;
    }
}
