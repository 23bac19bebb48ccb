/*
 * Group counterpart of TestBase. Name is the runtime class name, groups are eligible by default,
 * and ConfigureTestGroup replaces the localhost address.
 */
namespace BrimeTor.IntegrationTests.Base.Tests
{
    public abstract class TestGroupBase : ITestGroup
    {
        protected string ipAddress = "localhost";

        public virtual string Name => GetType().Name;

        public virtual bool IsEligible => true;

        public virtual void ConfigureTestGroup(string ipAddress)
        {
            this.ipAddress = ipAddress;
        }
    }
}
