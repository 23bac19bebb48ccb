using System.Threading;

namespace BrimeTor.IntegrationTests.Base.Tools
{
    /// <summary>
    /// The named event by which the TestsRunnerUI asks a running console runner to stop.
    /// </summary>
    public static class InterruptionEventHelper
    {
        private const string InterruptionEventName = "BrimeTor.IntegrationTests.Interruption";

        /// <summary>
        /// Opens the event, creating it unset if no process holds it yet.
        /// </summary>
        public static EventWaitHandle GetInterruptionEventHandle()
        {
            return new EventWaitHandle(false, EventResetMode.ManualReset, InterruptionEventName);
        }
    }
}
