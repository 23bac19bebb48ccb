namespace BrimeTor.Common.CSharp
{
	public static class LoggerExtensions
	{
		/// <summary>
		/// Logs an informational event.
		/// </summary>
		public static void LogEvent(this ILogger logger, string message)
		{
			logger.LogEvent(message, LogEntrySeverity.Information);
		}
	}
}
