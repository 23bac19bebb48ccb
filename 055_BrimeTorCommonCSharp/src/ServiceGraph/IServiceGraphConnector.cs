namespace BrimeTor.Common.CSharp.ServiceGraph
{
	public interface IServiceGraphConnector
	{
		/// <summary>
		/// Returns the service attached under the type T.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">No service is attached under T.</exception>
		T Connect<T>() where T : class;
	}
}
