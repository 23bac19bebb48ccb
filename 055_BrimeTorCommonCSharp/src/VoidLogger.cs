namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Null class (within logging functionality), implements "do nothing" behavior for all calls
	/// </summary>
	public class VoidLogger : LoggerBase
	{
		/// <summary>
		/// Because the three-argument method does nothing, every LoggerBase overload ends in a
		/// no-op too.
		/// </summary>
		public override void LogEvent(string message, LogEntrySeverity severity, LogEntryCategory category)
		{
			// void logger does not log anything
		}
	}
}
