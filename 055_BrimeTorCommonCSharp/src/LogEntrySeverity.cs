namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Severity of a log entry; InfraLogger casts it to the log writer's Severity, so the numbers match
	/// </summary>
	public enum LogEntrySeverity
	{
		Error = 0,
		Warning = 1,
		Information = 2
	}
}
