namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Category of a log entry; InfraLogger casts it to the log writer's Category, so the numbers match
	/// </summary>
	public enum LogEntryCategory
	{
		General = 0,
		Application = 1,
		System = 2,
		Lifecycle = 3,
		Notification = 4,
		InternalError = 5,
		FlowControl = 6,
		MajorData = 7,
		Timing = 8,
		Stream = 9,
		OrcProtocol = 10,
		TransportInfrastructure = 11,
		Developer1 = 12,
		Developer2 = 13,
		Developer3 = 14
	}
}
