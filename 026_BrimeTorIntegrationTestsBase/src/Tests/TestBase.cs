/*
 * Default test lifecycle for subclasses. Name is the runtime class name, every test is eligible,
 * ConfigureTest replaces the localhost address, and the prepare and finalize steps do nothing.
 * Subclasses must supply RunTestCore.
 */
namespace BrimeTor.IntegrationTests.Base.Tests
{
    public abstract class TestBase : ITest
    {
        protected string ipAddress = "localhost";

        public virtual string Name => GetType().Name;

        public virtual bool IsEligible => true;

        public virtual void ConfigureTest(string ipAddress)
        {
            this.ipAddress = ipAddress;
        }

        public virtual void PrepareTest()
        {
        }

        public abstract void RunTestCore();

        public virtual void FinalizeTest()
        {
        }
    }
}
