/*
 * Runs a Python script file named by a subclass, and fails the NUnit test first if that file is
 * missing.
 */
using System.IO;
using NUnit.Framework;

namespace BrimeTor.IntegrationTests.PythonBase
{
    public abstract class PythonFileTest : PythonTestBase
    {
        protected abstract string FilePath { get; }

        protected override string ConstructPythonInterpreterArguments()
        {
            if (!File.Exists(FilePath))
            {
                Assert.Fail("The file path '" + FilePath + "' is incorrect. The file doesn't exist.");
            }
            // -u unbuffers output, and the quotes keep paths with spaces intact.
            return "-u \"" + FilePath + "\"";
        }
    }
}
