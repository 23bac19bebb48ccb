/*
 * Starts the TestsRunner program as a child process in a temporary folder created for each test,
 * then checks the output file it writes. Its configuration XML lists a C# suite compiled in SetUp
 * and a Python test package written there. The output has plain lines such as "Test 'X' Finished:
 * Status" and marker lines of the form @<<NNNNN:KIND:Name@:Status, numbered in configuration order
 * with each group before its tests. Exit code 1 is expected when a test failed and 2 when the
 * configuration cannot be read. Other tests cover the stop-on-first-error switch, eligibility
 * files in Python folders, relative assembly paths, and a compiled suite whose classes run Python
 * modules.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using BrimeTor.IntegrationTests.Base.Tests;
using Microsoft.CSharp;
using NUnit.Framework;

namespace BrimeTor.TestsRunner.Tests
{
    /// <summary>
    /// Starts BrimeTor.TestsRunner.exe as the TestsRunnerUI does, on a C# suite compiled here and on
    /// Python test folders written here, and reads its output file.
    /// </summary>
    [TestFixture]
    public class TestsRunnerTests
    {
        /// <summary>
        /// The three tests pass, throw, and throw TestSkippedException. The group lists their types
        /// from a method marked [TestGroupDefinition], and CompileCSharpSuite compiles this source.
        /// </summary>
        private const string CSharpSuite = @"
using System;
using System.Collections.Generic;
using BrimeTor.IntegrationTests.Base.Exceptions;
using BrimeTor.IntegrationTests.Base.Tests;
public class PassingTest : TestBase { public override void RunTestCore() { } }
public class FailingTest : TestBase { public override void RunTestCore() { throw new Exception(""fails on purpose""); } }
public class SkippedTest : TestBase { public override void RunTestCore() { throw new TestSkippedException(); } }
public class SampleGroup : TestGroupBase
{
    [TestGroupDefinition]
    public static List<Type> GroupDefinition() { return new List<Type> { typeof(PassingTest), typeof(FailingTest), typeof(SkippedTest) }; }
}";

        /// <summary>
        /// setUpClass and setUp take an optional host argument. test_passes succeeds only if the
        /// runner hands the class the /ipAddress value. test_fails fails with "AssertionError: 1 !=
        /// 2".
        /// </summary>
        private const string PythonTests = @"import unittest


class SampleTests(unittest.TestCase):
    @classmethod
    def setUpClass(cls, host=None):
        cls.host = host

    def setUp(self, host=None):
        pass

    def test_passes(self):
        self.assertEqual('127.0.0.1', self.host)

    def test_fails(self):
        self.assertEqual(1, 2)
";

        private string folder;
        private string outputFile;

        [SetUp]
        public void SetUp()
        {
            folder = Path.Combine(Path.GetTempPath(), "TestsRunnerTests-" + Guid.NewGuid().ToString("N"));
            // Nothing here creates the out folder, so the runner creates it before writing the
            // output file.
            outputFile = Path.Combine(folder, "out", "BrimeTor.TestOutput.txt");
            // The empty __init__.py files make the folders Python packages that can be imported
            // from the working directory.
            WriteFile(@"brimetor_sdb_microscope_client_tests/__init__.py", string.Empty);
            WriteFile(@"brimetor_sdb_microscope_client_tests/core/__init__.py", string.Empty);
            WriteFile(@"brimetor_sdb_microscope_client_tests/core/sample_tests.py", PythonTests);
            // CompileCSharpSuite runs inside the interpolation, so SampleSuite.dll exists before
            // config.xml is written. The second assembly path is a folder, and its core element
            // points at the core package through RelativeLocation.
            WriteFile("config.xml", $@"<TestAssemblies>
  <TestAssembly Path=""{CompileCSharpSuite()}"">
    <TestElement Name=""SampleGroup"">
      <TestElement Name=""PassingTest""/><TestElement Name=""FailingTest""/><TestElement Name=""SkippedTest""/>
    </TestElement>
  </TestAssembly>
  <TestAssembly Path=""{Path.Combine(folder, "brimetor_sdb_microscope_client_tests")}"">
    <TestElement Name=""core"" RelativeLocation=""core""/>
  </TestAssembly>
</TestAssemblies>");
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(folder, true);
        }

        [Test]
        public void RunsCSharpSuiteAndPythonFolder_LogsEachTestAndTheSummary()
        {
            // The switch is quoted so that it reaches the runner as one argument.
            int exitCode = RunTestsRunner("config.xml", "\"/ipAddress=127.0.0.1\"");

            string output = File.ReadAllText(outputFile);
            // The exit code is 1 because tests failed. The five tests are three C# tests and two
            // Python tests, of which two pass, two fail and one is skipped.
            Assert.That(exitCode, Is.EqualTo(1));
            Assert.That(output, Does.Contain("@<<00002:TST:PassingTest@:Passed"));
            Assert.That(output, Does.Contain("@<<00003:TST:FailingTest@:Failed"));
            Assert.That(output, Does.Contain("Test 'SkippedTest' Finished: Skipped"));
            // One failing member makes the whole group Failed.
            Assert.That(output, Does.Contain("@<<00001:GRP:SampleGroup@:Failed"));
            // test_passes gets index 00006: the C# group and its tests take 00001 to 00004, which
            // leaves 00005 for the core folder element.
            Assert.That(output, Does.Contain("@<<00006:TST:test_passes@:Passed"));
            Assert.That(output, Does.Contain("AssertionError: 1 != 2"));
            Assert.That(output, Does.Contain("@<<00007:TST:test_fails@:Failed"));
            StringAssert.Contains("Tests count: 5", output);
            StringAssert.Contains("Tests succeeded: 2", output);
            StringAssert.Contains("Tests failed: 2", output);
            StringAssert.Contains("Tests skipped: 1", output);
            // The summary's marker line takes the next index after the last test.
            StringAssert.Contains("@<<00008:AUX:TestsSummary@", output);
        }

        [Test]
        public void StopOnFirstError_StopsAfterTheFirstFailedTest()
        {
            // No /ipAddress is given here. The run stops after FailingTest, so neither SkippedTest
            // nor the Python assembly runs, yet the summary is still written.
            int exitCode = RunTestsRunner("config.xml", "/stopOnFirstError");

            string output = File.ReadAllText(outputFile);
            Assert.That(exitCode, Is.EqualTo(1));
            Assert.That(output, Does.Contain("Test 'FailingTest' Finished: Failed"));
            Assert.That(output, Does.Contain("!!! TESTS STOPPED ON FIRST ERROR !!!"));
            Assert.That(output, Does.Not.Contain("SkippedTest"));
            Assert.That(output, Does.Not.Contain("test_passes"));
            Assert.That(output, Does.Contain("TestsSummary@"));
        }

        [Test]
        public void MissingConfigurationFile_IsReported()
        {
            // missing.xml does not exist. The runner still writes the output file with an error
            // naming that file, and exits with 2.
            int exitCode = RunTestsRunner("missing.xml");

            string output = File.ReadAllText(outputFile);
            Assert.That(exitCode, Is.EqualTo(2));
            Assert.That(output, Does.Contain("Error: An error occurred in test initialization."));
            Assert.That(output, Does.Contain("missing.xml"));
        }

        [Test]
        public void TestFolderArgument_MarksTestsOfAnIneligibleFolderNotEligible()
        {
            WriteFile(@"brimetor_sdb_microscope_client_tests/offline/is_eligible.py",
                "class Eligibility:\n    def is_eligible(self, host):\n        return host != '127.0.0.1'\n");
            WriteFile(@"brimetor_sdb_microscope_client_tests/offline/offline_tests.py",
                "import unittest\n\n\nclass OfflineTests(unittest.TestCase):\n    def test_offline(self):\n        pass\n");

            // Here the configuration argument is the package folder itself rather than an XML
            // file.
            RunTestsRunner("brimetor_sdb_microscope_client_tests", "\"/ipAddress=127.0.0.1\"");

            string output = File.ReadAllText(outputFile);
            Assert.That(output, Does.Contain("Test 'test_passes' Finished: Passed"));
            Assert.That(output, Does.Contain("Test 'test_offline' Finished: NotEligible"));
            StringAssert.Contains("Tests not eligible: 1", output);
        }

        [Test]
        public void EligibilityFileWithAComment_IsStillRead()
        {
            // This is the same eligibility file as in the test above, with a comment line before
            // the class.
            WriteFile(@"brimetor_sdb_microscope_client_tests/offline/is_eligible.py",
                "# Offline tests need a real microscope.\nclass Eligibility:\n    def is_eligible(self, host):\n        return host != '127.0.0.1'\n");
            WriteFile(@"brimetor_sdb_microscope_client_tests/offline/offline_tests.py",
                "import unittest\n\n\nclass OfflineTests(unittest.TestCase):\n    def test_offline(self):\n        pass\n");

            RunTestsRunner("brimetor_sdb_microscope_client_tests", "\"/ipAddress=127.0.0.1\"");

            Assert.That(File.ReadAllText(outputFile), Does.Contain("Test 'test_offline' Finished: NotEligible"));
        }

        [Test]
        public void RelativeAssemblyPathWithAFolder_RunsTheSuite()
        {
            Directory.CreateDirectory(Path.Combine(folder, "suite"));
            // The compiled suite is copied into a subfolder and named by a path relative to
            // folder, which is both the working directory and the configuration's directory.
            File.Copy(Path.Combine(folder, "SampleSuite.dll"), Path.Combine(folder, "suite", "SampleSuite.dll"));
            WriteFile("relative.xml", @"<TestAssemblies><TestAssembly Path=""suite/SampleSuite.dll"">
  <TestElement Name=""SampleGroup""><TestElement Name=""PassingTest""/></TestElement>
</TestAssembly></TestAssemblies>");

            RunTestsRunner("relative.xml");

            Assert.That(File.ReadAllText(outputFile), Does.Contain("Test 'PassingTest' Finished: Passed"));
        }

        [Test]
        public void PythonUnitTestSuite_RunsEachPythonClassAndFailsOnABadExitCode()
        {
            WriteFile("brimetor_core/__init__.py", string.Empty);
            // Slicing bytes 2 to 5 drops the first two bytes and leaves b'abc', so test_payload
            // passes. test_endpoint always fails with "no endpoint".
            WriteFile("brimetor_core/framed_transport_tests.py",
                "import unittest\n\n\nclass FrameTests(unittest.TestCase):\n    def test_payload(self):\n        self.assertEqual(b'abc', b'\\x00\\x03abc'[2:5])\n");
            WriteFile("brimetor_core/orc/__init__.py", string.Empty);
            WriteFile("brimetor_core/orc/engines_tests.py",
                "import unittest\n\n\nclass ClientEndpointTests(unittest.TestCase):\n    def test_endpoint(self):\n        self.fail('no endpoint')\n");
            // The configuration names two classes of this compiled assembly. The assertions tie
            // FrameBlockTest to the passing module and ClientEndpointBlockTest to the failing one.
            string suitePath = typeof(BrimeTor.UnitTests.Python.Tests.FrameBlockTest).Assembly.Location;
            WriteFile("python.xml", $@"<TestAssemblies><TestAssembly Path=""{suitePath}"">
  <TestElement Name=""FrameBlockTest""/><TestElement Name=""ClientEndpointBlockTest""/>
</TestAssembly></TestAssemblies>");

            int exitCode = RunTestsRunner("python.xml");

            string output = File.ReadAllText(outputFile);
            Assert.That(exitCode, Is.EqualTo(1));
            Assert.That(output, Does.Contain("@<<00001:TST:FrameBlockTest@:Passed"));
            Assert.That(output, Does.Contain("AssertionError: no endpoint"));
            // The Python failure reaches the runner as the external program's nonzero exit code,
            // which fails that test.
            Assert.That(output, Does.Contain("System.Exception: External program returned exit code 1."));
            Assert.That(output, Does.Contain("@<<00002:TST:ClientEndpointBlockTest@:Failed"));
        }

        private int RunTestsRunner(string configuration, string switches = "")
        {
            // The output file and the configuration are quoted so that paths with spaces stay one
            // argument each. The switches are appended as given.
            var startInfo = new ProcessStartInfo(typeof(Program).Assembly.Location, $"\"{outputFile}\" \"{configuration}\" {switches}")
            {
                // Python imports the test packages from the current directory.
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardOutput = true
            };

            using (var process = Process.Start(startInfo))
            {
                // Standard output is read to the end before the wait, so a full pipe buffer cannot
                // stall the child while the test waits for it to exit.
                process.StandardOutput.ReadToEnd();
                // The wait lasts up to 60 seconds. ExitCode is read only once the process has
                // exited.
                Assert.That(process.WaitForExit(60000), Is.True, "The runner did not finish.");
                return process.ExitCode;
            }
        }

        private string CompileCSharpSuite()
        {
            string suitePath = Path.Combine(folder, "SampleSuite.dll");
            // The only references are System.dll and the assembly that holds TestBase. The output
            // goes to SampleSuite.dll, which RelativeAssemblyPathWithAFolder later copies.
            var parameters = new CompilerParameters(new[] { "System.dll", typeof(TestBase).Assembly.Location }, suitePath);
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, CSharpSuite);
            Assert.That(results.Errors.HasErrors, Is.False, "The C# suite did not compile.");
            return suitePath;
        }

        private void WriteFile(string relativePath, string text)
        {
            string path = Path.Combine(folder, relativePath);
            // Any missing folders in the relative path are created first, so nested package files
            // can be written in one call.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }
    }
}
