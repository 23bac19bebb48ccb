/*
 * Fans each logging call out to every logger added to it, in the order they were added. Every
 * ILogger method is overridden to forward that same call, rather than funnelling through the
 * three-argument LogEvent. This way each inner logger's own overrides of the shorter methods still
 * run.
 */
using System;
using System.Collections.Generic;

namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Forwards log information 
	/// </summary>
	internal class AggregateLogger : LoggerBase
	{
		private readonly List<ILogger> loggers;

		internal AggregateLogger()
		{
			loggers = new List<ILogger>();
		}

		public void AddLogger(ILogger logger)
		{
			loggers.Add(logger);
		}

		/// <summary>
		/// An exception thrown by one inner logger propagates, and the loggers after it are not
		/// called.
		/// </summary>
		public override void LogEvent(string message, LogEntrySeverity severity, LogEntryCategory category)
		{
			foreach (ILogger logger in loggers)
			{
				logger.LogEvent(message, severity, category);
			}
		}

		public override void LogEvent(string message, LogEntrySeverity severity)
		{
			foreach (ILogger logger in loggers)
			{
				logger.LogEvent(message, severity);
			}
		}

		public override void LogError(string message, Exception ex)
		{
			foreach (ILogger logger in loggers)
			{
				logger.LogError(message, ex);
			}
		}

		public override void LogWarning(string message)
		{
			foreach (ILogger logger in loggers)
			{
				logger.LogWarning(message);
			}
		}

		public override void LogNotification(string message)
		{
			foreach (ILogger logger in loggers)
			{
				logger.LogNotification(message);
			}
		}
	}
}
