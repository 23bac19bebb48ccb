namespace BrimeTor.Common.CSharp
{
	/// <summary>
	/// Which side of a connection a component works on
	/// </summary>
	public enum CommunicationSide
	{
		Client,
		Server
	}
}
