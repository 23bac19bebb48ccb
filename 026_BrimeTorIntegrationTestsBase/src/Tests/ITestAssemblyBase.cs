/*
 * Declares initialization of a test assembly, reporting success as a bool.
 */
namespace BrimeTor.IntegrationTests.Base.Tests
{

    public interface ITestAssemblyBase
    {
        bool Initialize();
    }

}
