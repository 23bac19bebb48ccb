/*
 * Builds fixed-format log lines for calls and stream control operations passing through the
 * application client and writes them to the ApplicationClient logger. Start and finish steps are
 * logged as notifications, and errors are logged with their exception. Each line starts with a
 * kind (CALL or STRM), an ID slot, a step tag and CLNT, so client lines can be matched by tag with
 * the SERV lines written on the server. Methods that have no ID to show put "[]" in the slot, and
 * the call and stream control and transmission error methods fall back to it when the given ID is
 * null.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using System;

namespace BrimeTor.Presentation.CSharp
{
    /// <summary>
    /// Class to encapsulate logging routines employed by the framework
    /// services not to repeat the same logging code lines in each framework service.
    /// This class is designed to be used by application client object.
    /// </summary>
    public class ApplicationClientLoggingHelper
    {

        public static void LogCallEnter(CallRequest callRequest)
        {
            // Parameter types are joined with commas and no spaces, so a call whose two types
            // render as A and B appears as Target=Obj.Method(A,B), and a call with no parameters
            // appears as Target=Obj.Method().
            var argsText = String.Join(",", callRequest.Parameters.DataTypes);
            // Enter and leave lines on the client carry no call ID, so the slot is the literal
            // "[]".
            var message = "CALL [] ENTER @ CLNT ApplicationClient - Call entered application client, Target=" + callRequest.ObjectId + "." + callRequest.MethodName + "(" + argsText + ")";
            Logging.Loggers[LogDomain.ApplicationClient].LogNotification(message);
        }

        public static void LogCallLeave()
        {
            String message = "CALL [] LEAVE @ CLNT ApplicationClient - Call left application client";
            Logging.Loggers[LogDomain.ApplicationClient].LogNotification(message);
        }

        public static void LogCallError(WideCallId wideCallId, Exception ex)
        {
            // A null ID falls back to "[]" so the error line keeps the same shape as the enter and
            // leave lines.
            String callIdText = wideCallId == null ? "[]" : wideCallId.ToString();
            String message = String.Format("CALL {0} ERR @ CLNT ApplicationClient - An error occurred during call processing", callIdText);
            Logging.Loggers[LogDomain.ApplicationClient].LogError(message, ex);
        }

        public static void LogStreamOpenStart(StreamOpenRequest streamOpenRequest)
        {
            // No stream ID is shown when the open starts, so the target is identified by object ID
            // and outlet name instead.
            var message = String.Format("STRM [] ONSTA @ CLNT ApplicationClient - Stream control operation (open) started at application client, Target={0}.{1}", streamOpenRequest.ObjectId, streamOpenRequest.OutletName);
            Logging.Loggers[LogDomain.ApplicationClient].LogNotification(message);
        }

        public static void LogStreamOpenFinish()
        {
            String message = "STRM [] ONFIN @ CLNT ApplicationClient - Stream control operation (open) finished at application client";
            Logging.Loggers[LogDomain.ApplicationClient].LogNotification(message);
        }

        public static void LogStreamCloseStart(StreamCloseRequest streamCloseRequest)
        {
            // A null ID is not replaced here: String.Format writes it as an empty string.
            String message = String.Format("STRM {0} CLSTA @ CLNT ApplicationClient - Stream control operation (close) started at application client", streamCloseRequest.WideStreamId);
            Logging.Loggers[LogDomain.ApplicationClient].LogNotification(message);
        }

        public static void LogStreamCloseFinish(WideStreamId wideStreamId)
        {
            String message = String.Format("STRM {0} CLFIN @ CLNT ApplicationClient - Stream control operation (close) finished at application client", wideStreamId);
            Logging.Loggers[LogDomain.ApplicationClient].LogNotification(message);
        }

        public static void LogStreamControlError(WideStreamId wideStreamId, Exception ex)
        {
            // Same "[]" fallback as LogCallError, applied to stream control failures.
            String streamIdText = wideStreamId == null ? "[]" : wideStreamId.ToString();
            String message = String.Format("STRM {0} ERR @ CLNT ApplicationClient - An error occurred during stream control operation", streamIdText);
            Logging.Loggers[LogDomain.ApplicationClient].LogError(message, ex);
        }

        public static void LogStreamTransmissionError(WideStreamId wideStreamId, Exception ex)
        {
            // Same message shape as LogStreamControlError; only the closing text tells
            // transmission failures apart.
            String streamIdText = wideStreamId == null ? "[]" : wideStreamId.ToString();
            String message = String.Format("STRM {0} ERR @ CLNT ApplicationClient - An error occurred during stream transmission", streamIdText);
            Logging.Loggers[LogDomain.ApplicationClient].LogError(message, ex);
        }

    }
}
