/*
 * Short fixed string codes that tag call event log lines, one per step of a call: entering,
 * leaving, sending, receiving, passing or skipping requests and responses, queuing, finish
 * notifications and errors.
 */
namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// Event codes used in call event log lines.
    /// </summary>
    internal class CallEventCode
    {
        public const string Entered = "ENTER";
        public const string Left = "LEAVE";
        public const string RequestSent = "REQSND";
        public const string RequestReceived = "REQRCV";
        public const string ResponseSent = "REPSND";
        public const string ResponseReceived = "REPRCV";
        public const string RequestPassed = "PASS";
        public const string ResponseReturned = "RETN";
        /// <summary>
        /// Same text as the stream skip code.
        /// </summary>
        public const string RequestSkipped = "SKIP";
        public const string QueuedForProcessing = "QUE";
        public const string FinishNotificationSent = "FINSND";
        public const string ErrorOccurred = "ERR";
    }
}
