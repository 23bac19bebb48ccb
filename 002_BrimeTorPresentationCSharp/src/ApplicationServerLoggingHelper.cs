/*
 * Server-side counterpart of the client logging helper: it writes the same tagged CALL and STRM
 * lines, marked SERV, to the ApplicationServer logger. Every line here has an ID slot filled from
 * the request or argument, including stream open start. No method substitutes "[]" for a missing
 * ID, so a null ID leaves the slot empty.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;
using System;

namespace BrimeTor.Presentation.CSharp
{
    /// <summary>
    /// Class to encapsulate logging routines employed by the framework
    /// services not to repeat the same logging code lines in each framework service.
    /// This class is designed to be used by application server object.
    /// </summary>
    public class ApplicationServerLoggingHelper
    {

        public static void LogCallEnter(CallRequest callRequest)
        {
            // Same comma-joined type list as on the client, e.g. Target=Obj.Method(A,B).
            var argsText = String.Join(",", callRequest.Parameters.DataTypes);
            // The null-conditional turns a missing WideCallId into nothing instead of throwing,
            // which leaves two spaces after CALL.
            var message = "CALL " + callRequest.WideCallId?.ToString() + " ENTER @ SERV ApplicationServer - Call entered application server, Target=" + callRequest.ObjectId + "." + callRequest.MethodName + "(" + argsText + ")";
            Logging.Loggers[LogDomain.ApplicationServer].LogNotification(message);
        }

        public static void LogCallLeave(WideCallId wideCallId)
        {
            // Same null handling as LogCallEnter, so an enter line and its leave line show the
            // same ID text.
            String message = "CALL " + wideCallId?.ToString() + " LEAVE @ SERV ApplicationServer - Call left application server";
            Logging.Loggers[LogDomain.ApplicationServer].LogNotification(message);
        }

        public static void LogCallError(WideCallId wideCallId, Exception ex)
        {
            // String.Format writes a null wideCallId as an empty string, so no "[]" placeholder
            // appears here.
            String message = String.Format("CALL {0} ERR @ SERV ApplicationServer - An error occurred during call processing", wideCallId);
            Logging.Loggers[LogDomain.ApplicationServer].LogError(message, ex);
        }

        public static void LogStreamOpenStart(StreamOpenRequest streamOpenRequest)
        {
            // On the server the request already holds the stream ID when the open starts, so it is
            // shown alongside the target.
            String message = String.Format("STRM {0} ONSTA @ SERV ApplicationServer - Stream control operation (open) started at application server, Target={1}.{2}", streamOpenRequest.WideStreamId, streamOpenRequest.ObjectId, streamOpenRequest.OutletName);
            Logging.Loggers[LogDomain.ApplicationServer].LogNotification(message);
        }

        public static void LogStreamOpenFinish(WideStreamId wideStreamId)
        {
            String message = String.Format("STRM {0} ONFIN @ SERV ApplicationServer - Stream control operation (open) finished at application server", wideStreamId);
            Logging.Loggers[LogDomain.ApplicationServer].LogNotification(message);
        }

        public static void LogStreamCloseStart(StreamCloseRequest streamCloseRequest)
        {
            String message = String.Format("STRM {0} CLSTA @ SERV ApplicationServer - Stream control operation (close) started at application server", streamCloseRequest.WideStreamId);
            Logging.Loggers[LogDomain.ApplicationServer].LogNotification(message);
        }

        public static void LogStreamCloseFinish(WideStreamId wideStreamId)
        {
            String message = String.Format("STRM {0} CLFIN @ SERV ApplicationServer - Stream control operation (close) finished at application server", wideStreamId);
            Logging.Loggers[LogDomain.ApplicationServer].LogNotification(message);
        }

        public static void LogStreamControlError(WideStreamId wideStreamId, Exception ex)
        {
            // A null ID prints as empty, matching the other server stream lines.
            String message = String.Format("STRM {0} ERR @ SERV ApplicationServer - An error occurred during stream control operation", wideStreamId);
            Logging.Loggers[LogDomain.ApplicationServer].LogError(message, ex);
        }

        public static void LogStreamTransmissionError(WideStreamId wideStreamId, Exception ex)
        {
            // Only the trailing text separates transmission errors from control errors with the
            // same ID.
            String message = String.Format("STRM {0} ERR @ SERV ApplicationServer - An error occurred during stream transmission", wideStreamId);
            Logging.Loggers[LogDomain.ApplicationServer].LogError(message, ex);
        }

    }
}
