namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Values of Logging.Level; Developer2 and Developer3 entries need the verbose levels
	/// </summary>
	public enum LoggingLevel
	{
		Verbose2 = 2,
		Verbose3 = 3
	}
}
