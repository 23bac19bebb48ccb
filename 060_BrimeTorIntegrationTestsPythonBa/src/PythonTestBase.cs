/*
 * Lets subclasses run Python as an external test: each supplies only the interpreter arguments,
 * which RunTestCore pairs with the interpreter path and hands to RunExternalProgram.
 */
using BrimeTor.IntegrationTests.Base.Tests;
using BrimeTor.IntegrationTests.Base.Tools;

namespace BrimeTor.IntegrationTests.PythonBase
{
    public abstract class PythonTestBase : ExternalTestBase
    {
        protected abstract string ConstructPythonInterpreterArguments();

        /// <summary>
        /// Runs the interpreter that PythonCommandLineRunner names.
        /// </summary>
        public override void RunTestCore()
        {
            RunExternalProgram(PythonCommandLineRunner.GetPythonExePath(), ConstructPythonInterpreterArguments(), null, false);
        }
    }
}
