/*
 * Turns a package, module and class target into a python -c script. The script loads that TestCase
 * class, runs it with the text runner, and exits with 0 on success or 1 on any failure or error.
 */
using System.Linq;

using BrimeTor.IntegrationTests.Base.Tests;
using BrimeTor.IntegrationTests.PythonBase;

namespace BrimeTor.UnitTests.Python.Tests
{
    using Attributes = BrimeTor.IntegrationTests.Base.Tests.AttributesAttribute;

    public abstract class PythonSuiteBlockTest : PythonTestBase
    {
        public abstract PythonSuiteTestReference Target { get; }

        protected override string ConstructPythonInterpreterArguments()
        {
            string arguments = "";

            // The -u flag keeps output unbuffered. The setUp and tearDown calls here act on one
            // extra instance around the whole run, apart from the per-test instances the loader
            // builds.
            arguments = $"-u -c \"" +
                    $"import unittest\n" +
                    $"from {Target.PackageName}.{Target.ModuleName} import {Target.ClassName}\n" +
                    $"tests = {Target.ClassName}()\n" +
                    $"tests.setUp()\n" +
                    $"testSuite = unittest.defaultTestLoader.loadTestsFromTestCase({Target.ClassName})\n" +
                    $"testResult = unittest.TextTestRunner().run(testSuite)\n" +
                    $"tests.tearDown()\n" +
                    $"exitcode = 0 if testResult.wasSuccessful() else 1\n" +
                    $"exit(exitcode)\n" +
                    $"\"";

            return arguments;
        }
    }
}
