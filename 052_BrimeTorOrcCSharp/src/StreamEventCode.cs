/*
 * Short fixed string codes that tag stream event log lines: open and close start and finish,
 * skipped control requests, impulses sent, received or passed, and errors; "SKIP" and "ERR" match
 * the call codes.
 */
namespace BrimeTor.Orc.CSharp
{
    /// <summary>
    /// Event codes used in stream event log lines.
    /// </summary>
    internal class StreamEventCode
    {
        public const string OpenStarted = "ONSTA";
        public const string OpenFinished = "ONFIN";
        public const string CloseStarted = "CLSTA";
        public const string CloseFinished = "CLFIN";
        public const string ControlRequestSkipped = "SKIP";
        public const string ImpulseSent = "IMPSND";
        public const string ImpulseReceived = "IMPRCV";
        public const string ImpulsePassed = "IMPPASS";
        public const string ErrorOccurred = "ERR";
    }
}
