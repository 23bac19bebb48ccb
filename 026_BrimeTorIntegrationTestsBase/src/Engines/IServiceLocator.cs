/*
 * Declares type-keyed registration and lookup of service instances.
 */
namespace BrimeTor.IntegrationTests.Base.Engines
{
    public interface IServiceLocator
    {
        TService GetInstance<TService>();
        void RegisterInstance<TService>(TService instance);
    }
}
