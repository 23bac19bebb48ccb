/*
 * Declares a test's name and eligibility, plus steps to configure, prepare, run and finalize it.
 */
namespace BrimeTor.IntegrationTests.Base.Tests
{
    public interface ITest
    {
        string Name { get; }
        bool IsEligible { get; }

        void ConfigureTest(string ipAddress);
        void PrepareTest();
        void RunTestCore();
        void FinalizeTest();
    }

}
