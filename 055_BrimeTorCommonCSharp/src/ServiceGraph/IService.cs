namespace BrimeTor.Common.CSharp.ServiceGraph
{
	/// <summary>
	/// A part of the application with a lifetime: connected to the services it needs, then started, and stopped when
	/// the application ends.
	/// </summary>
	public interface IService
	{
		/// <summary>
		/// Looks up the services this one uses; only services attached before this one can be connected.
		/// </summary>
		void ConnectServices(IServiceGraphConnector serviceGraphConnector);

		void Start();

		void Stop();
	}
}
