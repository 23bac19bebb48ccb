/*
 * Record for a CALL log message. It adds the call number and the operation name that
 * LogFileProcessor parses out. Its text form joins the timestamp, the session ID and the call ID.
 */
namespace BraroTec.BrimeTor.Orc.CSharp.Diagnostics
{
    public class CallRecord : Record
    {
        public CallRecord(ulong messageId, string sessionId, System.DateTime timestamp, string communicationSide, string message, OrcDiagnosticsFile odFile, string callId, string operation) : base(messageId, sessionId, timestamp, communicationSide, message, odFile)
        {
            CallId = callId;
            Operation = operation;
        }

        /// <summary>
        /// Midfix of the message, completes SessionId. This is called Server session ID
        /// in Orc Inspector.
        /// </summary>
        public string CallId { get; private set; }

        public string Operation { get; private set; }

        public override string ToString()
        {
            // Timestamp with four fractional-second digits, followed by "SessionId:CallId".
            string timestamp = Timestamp.ToString("yyyy-MM-dd HH:mm:ss.ffff");
            string result = timestamp + " " + SessionId + ":" + CallId;
            return result;
        }
    }
}
