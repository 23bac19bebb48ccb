using System.Diagnostics;

namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Simple logger that uses Trace (and is typically useful only for testing the API)
	/// </summary>
	public class TraceLogger : LoggerBase
	{
		public override void LogEvent(string message, LogEntrySeverity severity, LogEntryCategory category)
		{
			// Same format as ConsoleLogger, but written to Trace listeners.
			if (severity != LogEntrySeverity.Information)
			{
				Trace.Write(severity + ": ");
			}
			Trace.WriteLine(message);
		}
	}
}
