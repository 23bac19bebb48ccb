using System;

namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Product logging interface; LoggerBase routes every overload into the three-argument LogEvent
	/// </summary>
	public interface ILogger
	{
		void LogEvent(string message, LogEntrySeverity severity, LogEntryCategory category);

		void LogEvent(string message, LogEntrySeverity severity);

		void LogError(string message, Exception ex);

		void LogWarning(string message);

		void LogNotification(string message);
	}
}
