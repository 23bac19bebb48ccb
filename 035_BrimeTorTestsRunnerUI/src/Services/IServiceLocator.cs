/*
 * Stores and returns service instances looked up by their type parameter.
 */
namespace BrimeTor.TestsRunnerUI.Services
{
	public interface IServiceLocator
	{
		TService GetInstance<TService>();
		void RegisterInstance<TService>(TService instance);
	}
}
