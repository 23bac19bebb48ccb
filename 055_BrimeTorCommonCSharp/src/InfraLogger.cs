using System.IO;

using Rendario.Infra.LogWriter;

namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Our variant of ILogger that uses Rendario.Infra.LogWriter as implementation
	/// </summary>
	public class InfraLogger : LoggerBase
	{
		/// <summary>
		/// 5242880 bytes is 5 MiB (5 * 1024 * 1024).
		/// </summary>
		private const uint DefaultLogFileSize = 5242880u;
		private readonly string logFilePath;
		private readonly string logOriginator;
		private readonly CircularFileLogWriter infraLogWriter;


		/// <summary>
		/// Creates instance of the InfraLogger
		/// </summary>
		/// <param name="logOriginator">Originator name written to the log entries</param>
		/// <param name="logFilePath">Path of the log file</param>
		/// <param name="logFileSize">Maximal size of the log file in bytes</param>
		public InfraLogger(string logOriginator, string logFilePath, uint logFileSize = DefaultLogFileSize)
		{
			this.logFilePath = logFilePath;
			this.logOriginator = logOriginator;

			// The size limit is handed to the circular writer, which owns the file from here on.
			this.infraLogWriter = new CircularFileLogWriter(logFilePath, logFileSize);
		}


		public override void LogEvent(string message, LogEntrySeverity severity, LogEntryCategory category)
		{
			// Developer2 entries need level Verbose2 and Developer3 entries need Verbose3; all
			// other categories always pass. Level is read on every call, so a later change to
			// Logging.Level takes effect at once.
			if (category == LogEntryCategory.Developer2 && Logging.Level < (int)LoggingLevel.Verbose2 ||
			    category == LogEntryCategory.Developer3 && Logging.Level < (int)LoggingLevel.Verbose3)
			{
				return;
			}

			// Direct casts rely on the numeric values of both enums matching the writer's Severity
			// and Category.
			Severity infraSeverity = (Severity)severity;
			Category infraCategory = (Category)category;
			this.infraLogWriter.Report(infraSeverity, infraCategory, this.logOriginator, message);
		}
	}
}
