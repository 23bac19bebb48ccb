/*
 * Declares a test group's name and eligibility, and configuration for an IP address.
 */
namespace BrimeTor.IntegrationTests.Base.Tests
{

    public interface ITestGroup
    {
        string Name { get; }
        bool IsEligible { get; }

        void ConfigureTestGroup(string ipAddress);
    }
}
