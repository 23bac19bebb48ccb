/*
 * Runs one Python test method via python -c: it imports the class, calls setUp with the target
 * host, calls the method, then calls tearDown.
 */
namespace BrimeTor.IntegrationTests.PythonBase
{
    public abstract class PythonSuiteSingleTest : PythonTestBase
    {
        public abstract PythonSuiteTestReference Target { get; }

        protected override string ConstructPythonInterpreterArguments()
        {
            // An exception in the method ends the script, so tearDown then never runs.
            string cmd = "-u -c \"from " + Target.PackageName + "." + Target.ModuleName + " import " + Target.ClassName
                            + "\ntests = " + Target.ClassName + "()" +
                            "\ntests.setUp(host='" + ipAddress + "')" +
                            "\ntests." + Target.MethodName + "()" +
                            "\ntests.tearDown()\"";

            return cmd;
        }
    }
}
