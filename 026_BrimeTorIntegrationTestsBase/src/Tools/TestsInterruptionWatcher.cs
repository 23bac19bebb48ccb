using System;
using System.Threading;

namespace BrimeTor.IntegrationTests.Base.Tools
{
    /// <summary>
    /// Waits on a background thread for the interruption event.
    /// </summary>
    public static class TestsInterruptionWatcher
    {
        public static bool TestsAborted { get; private set; }

        /// <summary>
        /// When the event is set, TestsAborted turns true and onInterruption runs on the watcher thread.
        /// </summary>
        public static void Start(Action onInterruption)
        {
            EventWaitHandle interruptionEvent = InterruptionEventHelper.GetInterruptionEventHandle();
            var watcherThread = new Thread(() =>
            {
                interruptionEvent.WaitOne();
                TestsAborted = true;
                onInterruption();
            }) { IsBackground = true };
            watcherThread.Start();
        }
    }
}
