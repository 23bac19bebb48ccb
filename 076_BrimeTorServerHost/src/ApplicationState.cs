namespace BrimeTor.ServerHost
{
	/// <summary>
	/// Lifecycle of the server host, in the order the states are passed through.
	/// </summary>
	public enum ApplicationState
	{
		Starting,
		Started,
		Stopping,
		Stopped,
	}
}
