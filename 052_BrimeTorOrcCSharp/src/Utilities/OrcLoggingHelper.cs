/*
 * Builds fixed-layout log lines for the ORC layer and passes them to an ILogger. Each helper fills
 * one of the format strings below, shortens the communication side (and, for network messages, the
 * direction) to a short tag, and then calls LogEvent, LogError or LogNotification. Severity and
 * category are set by the helper or taken from its defaults. Keep-alive messages are dropped
 * before any formatting, and impulse and confirmation messages are filed under flow control
 * instead of transport infrastructure.
 */
using System;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.Serialization.CSharp;

namespace BrimeTor.Orc.CSharp.Utilities
{
    /// <summary>
    /// Provides extension methods that help in creating messages intended for <see cref="ILogger"/> instances.
    /// </summary>
    internal static class OrcLoggingHelper
    {
        /// <summary>
        /// Placeholders are subject type, subject id, event code, side tag, subsystem name and
        /// text; for example ("CALL", "7", "START", Server, "Proc", "ok") gives "CALL 7 START @
        /// SERV Proc - ok".
        /// </summary>
        private const string OrcLogEntryMessageFormat =             "{0} {1} {2} @ {3} {4} - {5}";
        /// <summary>
        /// Placeholders are side tag, subsystem, previous state, transition and new state; for
        /// example Client, "Session", "Idle", "Join", "Operative" gives "STATE @ CLNT Session -
        /// Idle --Join--&gt; Operative".
        /// </summary>
        private const string OrcStateChangeLogEntryMessageFormat =  "STATE @ {0} {1} - {2} --{3}--> {4}";
        /// <summary>
        /// Only a prefix; a " - text" suffix is added when text is given. The id is printed as
        /// eight zero-padded unsigned digits, so 42 becomes 00000042.
        /// </summary>
        private const string NetworkMessageLogEntryMessagePrefixFormat = "MSG {0}[{1:D8}] {2} @ {3} {4}";
        /// <summary>
        /// The event code comes right after the call id, and the word Endpoint follows the side
        /// tag.
        /// </summary>
        private const string CallLogEntryMessageFormat =            "CALL {0} {1} @ {2} Endpoint - {3}";
        /// <summary>
        /// Same layout as the call format, but with the STRM tag and a stream id.
        /// </summary>
        private const string StreamLogEntryMessageFormat =          "STRM {0} {1} @ {2} Endpoint - {3}";

        /// <summary>
        /// Defaults to Information severity and the TransportInfrastructure category when the
        /// caller passes neither.
        /// </summary>
        internal static void LogOrcEvent(this ILogger logger, string subjectType, string subjectId, string eventCode,
            CommunicationSide communicationSide, string subsystemName, string message,
            LogEntrySeverity severity = LogEntrySeverity.Information,
            LogEntryCategory category = LogEntryCategory.TransportInfrastructure)
        {
            string logEntryMessage = string.Format(OrcLogEntryMessageFormat, subjectType, subjectId, eventCode,
                communicationSide.Abbreviate(), subsystemName, message);
            logger.LogEvent(logEntryMessage, severity, category);
        }

        /// <summary>
        /// Every state change is logged at Information severity under Lifecycle, whatever the
        /// caller's subsystem is.
        /// </summary>
        internal static void LogOrcStateChange(this ILogger logger, CommunicationSide communicationSide,
            string subsystemName, string previousState, string transition, string newState)
        {
            string logEntryMessage = string.Format(OrcStateChangeLogEntryMessageFormat,
                communicationSide.Abbreviate(), subsystemName, previousState, transition, newState);
            logger.LogEvent(logEntryMessage, LogEntrySeverity.Information, LogEntryCategory.Lifecycle);
        }

        /// <summary>
        /// Builds the text by concatenation with an ERR tag and logs it at Error severity without
        /// passing a category.
        /// </summary>
        internal static void LogOrcError(this ILogger logger, CommunicationSide communicationSide,
            string subsystemName, string message)
        {
            string logEntryMessage = "ERR @ " + communicationSide.Abbreviate() + " " + subsystemName + " - " + message;
            logger.LogEvent(logEntryMessage, LogEntrySeverity.Error);
        }

        /// <summary>
        /// Same text as the overload above, but the exception goes to LogError so that its details
        /// are recorded with the entry.
        /// </summary>
        internal static void LogOrcError(this ILogger logger, CommunicationSide communicationSide,
            string subsystemName, string message, Exception ex)
        {
            string logEntryMessage = "ERR @ " + communicationSide.Abbreviate() + " " + subsystemName + " - " + message;
            logger.LogError(logEntryMessage, ex);
        }

        internal static void LogNetworkMessageEvent(this ILogger logger, Message networkMessage,
            NetworkMessageOperation networkMessageOperation, CommunicationSide communicationSide,
            string subsystemName, string message = null, LogEntrySeverity severity = LogEntrySeverity.Information)
        {
            // Ignore keep-alive messages to avoid cluttering the log
            if (networkMessage is KeepAliveMessage) return;

            // The cast to uint means a negative id prints as a large positive number, for example
            // -1 prints as 4294967295, and never with a minus sign.
            string logEntryMessage = string.Format(NetworkMessageLogEntryMessagePrefixFormat,
                networkMessage.Type.ToStringQuickly(), (uint)networkMessage.Id, networkMessageOperation.Abbreviate(),
                communicationSide.Abbreviate(), subsystemName);

            // Only null means no suffix; an empty string still appends " - ".
            if (message != null)
            {
                logEntryMessage += " - " + message;
            }

            // Only these two types go to FlowControl; every other message, including stream open,
            // close and error messages, goes to TransportInfrastructure.
            bool isStreamRelatedMessage = networkMessage is StreamImpulseMessage
                                       || networkMessage is StreamConfirmationMessage;
            var logEntryCategory = isStreamRelatedMessage
                ? LogEntryCategory.FlowControl
                : LogEntryCategory.TransportInfrastructure;

            logger.LogEvent(logEntryMessage, severity, logEntryCategory);
        }

        internal static void LogCallEvent(this ILogger logger, WideCallId wideCallId, string eventCode,
            CommunicationSide communicationSide, string message, LogEntrySeverity severity)
        {
            // string.Format prints the wide call id through its ToString.
            string logEntryMessage = string.Format(CallLogEntryMessageFormat, wideCallId, eventCode,
                communicationSide.Abbreviate(), message);
            logger.LogEvent(logEntryMessage, severity);
        }

        internal static void LogCallError(this ILogger logger, WideCallId wideCallId,
            CommunicationSide communicationSide, string message)
        {
            // Uses the fixed event code ERR and logs at Error severity.
            string logEntryMessage = string.Format(CallLogEntryMessageFormat, wideCallId, "ERR",
                communicationSide.Abbreviate(), message);
            logger.LogEvent(logEntryMessage, LogEntrySeverity.Error);
        }

        internal static void LogCallError(this ILogger logger, WideCallId wideCallId,
            CommunicationSide communicationSide, Exception ex)
        {
            // Uses fixed text; the details of the failure come from the exception handed to
            // LogError.
            string logEntryMessage = string.Format(CallLogEntryMessageFormat, wideCallId, "ERR",
                communicationSide.Abbreviate(), "An error occurred during call processing");
            logger.LogError(logEntryMessage, ex);
        }

        /// <summary>
        /// Same layout as a call event, but logged through LogNotification, with no severity or
        /// category passed.
        /// </summary>
        internal static void LogCallNotification(this ILogger logger, WideCallId wideCallId, string eventCode,
            CommunicationSide communicationSide, string message)
        {
            string logEntryMessage = string.Format(CallLogEntryMessageFormat, wideCallId, eventCode,
                communicationSide.Abbreviate(), message);
            logger.LogNotification(logEntryMessage);
        }

        /// <summary>
        /// Fixed ERR code and fixed text; the exception carries the details of the failed control
        /// operation.
        /// </summary>
        internal static void LogStreamControlError(this ILogger logger, WideStreamId wideStreamId,
            CommunicationSide communicationSide, Exception ex)
        {
            string logEntryMessage = string.Format(StreamLogEntryMessageFormat, wideStreamId, "ERR",
                communicationSide.Abbreviate(), "An error occurred during stream control operation");
            logger.LogError(logEntryMessage, ex);
        }

        /// <summary>
        /// Logs caller-supplied text at Error severity with the ERR code.
        /// </summary>
        internal static void LogStreamTransmissionError(this ILogger logger, WideStreamId wideStreamId,
            CommunicationSide communicationSide, string message)
        {
            string logEntryMessage = string.Format(StreamLogEntryMessageFormat, wideStreamId, "ERR",
                communicationSide.Abbreviate(), message);
            logger.LogEvent(logEntryMessage, LogEntrySeverity.Error);
        }

        /// <summary>
        /// Fixed text naming transmission; the exception is handed to LogError.
        /// </summary>
        internal static void LogStreamTransmissionError(this ILogger logger, WideStreamId wideStreamId,
            CommunicationSide communicationSide, Exception ex)
        {
            string logEntryMessage = string.Format(StreamLogEntryMessageFormat, wideStreamId, "ERR",
                communicationSide.Abbreviate(), "An error occurred during stream transmission");
            logger.LogError(logEntryMessage, ex);
        }

        /// <summary>
        /// Defaults match LogOrcEvent: Information severity under TransportInfrastructure.
        /// </summary>
        internal static void LogStreamEvent(this ILogger logger, WideStreamId wideStreamId, string eventCode,
            CommunicationSide communicationSide, string message,
            LogEntrySeverity severity = LogEntrySeverity.Information,
            LogEntryCategory category = LogEntryCategory.TransportInfrastructure)
        {
            string logEntryMessage = string.Format(StreamLogEntryMessageFormat, wideStreamId, eventCode,
                communicationSide.Abbreviate(), message);
            logger.LogEvent(logEntryMessage, severity, category);
        }

        /// <summary>
        /// Stream counterpart of LogCallNotification, routed through LogNotification.
        /// </summary>
        internal static void LogStreamNotification(this ILogger logger, WideStreamId wideStreamId, string eventCode,
            CommunicationSide communicationSide, string message)
        {
            string logEntryMessage = string.Format(StreamLogEntryMessageFormat, wideStreamId, eventCode,
                communicationSide.Abbreviate(), message);
            logger.LogNotification(logEntryMessage);
        }

        /// <summary>
        /// For example, ObjectId "calc" and MethodName "Add" give "Target=calc.Add()".
        /// </summary>
        internal static string FormatCallTarget(CallRequest callRequest)
        {
            return string.Format("Target={0}.{1}()", callRequest.ObjectId, callRequest.MethodName);
        }

        /// <summary>
        /// For example, 5 gives "Carrier=Message[00000005]"; the uint cast keeps negative numbers
        /// from printing a minus sign.
        /// </summary>
        internal static string FormatCarrierParameter(int messageSequenceNumber)
        {
            return string.Format("Carrier=Message[{0:D8}]", (uint)messageSequenceNumber);
        }

        /// <summary>
        /// Any value other than Server or Client gives "?" instead of throwing, so a bad value
        /// still produces a log line.
        /// </summary>
        private static string Abbreviate(this CommunicationSide communicationSide)
        {
            switch (communicationSide)
            {
            case CommunicationSide.Server:
                return "SERV";
            case CommunicationSide.Client:
                return "CLNT";
            default:
                return "?";
            }
        }

        /// <summary>
        /// Any value other than Send or Receive falls back to "?".
        /// </summary>
        private static string Abbreviate(this NetworkMessageOperation networkMessageOperation)
        {
            switch (networkMessageOperation)
            {
            case NetworkMessageOperation.Send:
                return "SEND";
            case NetworkMessageOperation.Receive:
                return "RECV";
            default:
                return "?";
            }
        }
    }
}
