/*
 * Writes each log entry as one timestamped line to a text file, which the constructor empties or
 * creates so every instance starts a fresh log.
 */
using System;
using System.IO;

namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Simple logger that writes log to the text file
	/// </summary>
	public class TextFileLogger : LoggerBase
	{
		private readonly string textFilePath;
		private readonly object writeLock;


		public TextFileLogger(string textFilePath)
		{
			this.textFilePath = textFilePath;
			this.writeLock = new object();

			using (StreamWriter sw = new StreamWriter(textFilePath, append: false))
			{
			}
		}


		public override void LogEvent(string message, LogEntrySeverity severity, LogEntryCategory category)
		{
			// Local time with milliseconds; Information entries carry no severity prefix, and the
			// category is never written.
			string logLine = $"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")}: { (severity == LogEntrySeverity.Information ? "" : severity.ToString() + ": ")}{message}";
			// The lock keeps concurrent calls on this instance from interleaving; the file is
			// reopened and closed for each line.
			lock (this.writeLock)
			{
				using (StreamWriter sw = File.AppendText(textFilePath))
				{
					sw.WriteLine(logLine);
				}
			}
		}
	}
}
