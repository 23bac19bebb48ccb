using System;

namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Simple logger that uses system console (and is typically useful only for testing the API)
	/// </summary>
	public class ConsoleLogger : LoggerBase
	{
		/// <summary>
		/// Information lines carry no prefix; other severities print as "Warning: message", for
		/// example.
		/// </summary>
		public override void LogEvent(string message, LogEntrySeverity severity, LogEntryCategory category)
		{
			if (severity != LogEntrySeverity.Information)
			{
				Console.Write(severity + ": ");
			}
			Console.WriteLine(message);
		}
	}
}
