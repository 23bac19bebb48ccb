/*
 * Gives subclasses the shorter logging calls for free. Each one fills in a severity and a category
 * and ends in the abstract three-argument LogEvent, which is the only member a subclass must
 * implement.
 */
using System;

namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Base implementation if common functionality such as logging on error, warning, etc.
	/// </summary>
	public abstract class LoggerBase : ILogger
	{
		public abstract void LogEvent(string message, LogEntrySeverity severity, LogEntryCategory category);

		public virtual void LogEvent(string message, LogEntrySeverity severity)
		{
			LogEvent(message, severity, LogEntryCategory.Developer1);
		}

		/// <summary>
		/// A null exception logs the message alone; otherwise the exception text follows after one
		/// blank line, under the InternalError category.
		/// </summary>
		public virtual void LogError(string message, Exception ex)
		{
			string extendedMessage = message;
			if (ex != null)
			{
				extendedMessage = message + "\r\n\r\n" + ex.ToString();
			}

			LogEvent(extendedMessage, LogEntrySeverity.Error, LogEntryCategory.InternalError);
		}

		public virtual void LogWarning(string message)
		{
			LogEvent(message, LogEntrySeverity.Warning, LogEntryCategory.Notification);
		}

		public virtual void LogNotification(string message)
		{
			LogEvent(message, LogEntrySeverity.Information, LogEntryCategory.Notification);
		}
	}
}
