using BrimeTor.IntegrationTests.Base.Tests;

namespace BrimeTor.IntegrationTests.PythonBase
{
    public abstract class PythonTestBase : ExternalTestBase
    {
        protected abstract string ConstructPythonInterpreterArguments();

        /// <summary>
        /// Runs "python.exe" found via Path, so the Python folders need to be on Path beforehand.
        /// </summary>
        public override void RunTestCore()
        {
            RunExternalProgram("python.exe", ConstructPythonInterpreterArguments(), null, false);
        }
    }
}
