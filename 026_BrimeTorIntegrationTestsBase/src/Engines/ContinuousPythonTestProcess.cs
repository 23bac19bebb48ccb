/*
 * Keeps one interpreter process alive for many tests and drives it through stdin. The constructor
 * starts the program with -i -q -u, which are Python's interactive, quiet and unbuffered flags,
 * and begins collecting its output lines. Each request clears the collected lines, writes a
 * generated script line, and then polls until a line exactly equal to PYTHON_INPUT_END appears.
 * RunTest then reads the lines gathered for that request and turns the skip and failure markers
 * into exceptions. Every output line except the two marker lines is also logged. Calls must not
 * overlap, because each one clears the shared list.
 */
using BrimeTor.IntegrationTests.Base.Engines.Templates;
using BrimeTor.IntegrationTests.Base.Exceptions;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;

namespace BrimeTor.IntegrationTests.Base.Engines
{
    public class ContinuousPythonTestProcess : IDisposable
    {
        private readonly StreamWriter standardInput;
        private readonly Process externalProgram;
        private readonly List<string> externalProgramOutput = new List<string>();
        private readonly TimeSpan outputRetryDelay = TimeSpan.FromMilliseconds(5);
        /// <summary>
        /// A line is left out of the log only when it equals one of these markers exactly.
        /// </summary>
        private readonly string[] outputLogFilter = { "PYTHON_INPUT_END", "PYTHON_TEST_FAILED" };

        public ContinuousPythonTestProcess(string pythonFilePath)
        {
            externalProgram = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = pythonFilePath,
                    Arguments = "-i -q -u",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true,
                    RedirectStandardError = true
                }
            };
            externalProgram.OutputDataReceived += ExternalProgram_OutputDataReceived;
            externalProgram.Start();
            externalProgram.BeginOutputReadLine();
            externalProgram.BeginErrorReadLine();
            standardInput = externalProgram.StandardInput;
        }

        /// <summary>
        /// The template renders a single runTest(...) call for the interpreter. Skip markers are
        /// checked before failure, so a test that prints both counts as skipped. A skip marker
        /// matches anywhere inside a line, while the failure marker must be the whole line. When no
        /// exception is thrown, the test is taken to have passed.
        /// </summary>
        public void RunTest(string filePath, string moduleName, string packageName, string className, string testMethodName, string ipAddress)
        {
            string fullPackageName = CreateFullPackageName(filePath, packageName);
            var runTestTemplate = new PythonRunTestTemplate(fullPackageName, moduleName, className, testMethodName, ipAddress);
            string transformedScript = runTestTemplate.TransformText();

            WriteInputAndWait(transformedScript);

            lock (externalProgramOutput)
            {
                var skippedTestMessage = externalProgramOutput.FirstOrDefault(line => line.Contains("PYTHON_TEST_SKIPPED"));
                if (skippedTestMessage != null)
                {
                    if (skippedTestMessage.Contains("not eligible"))
                    {
                        throw new TestNotEligibleException();
                    }
                    else
                    {
                        throw new TestSkippedException();
                    }
                }

                if (externalProgramOutput.Any(line => line == "PYTHON_TEST_FAILED"))
                {
                    throw new TestFailedException();
                }
            }
        }

        /// <summary>
        /// Splits on both slash kinds, drops every segment before the first one equal to
        /// packageName, and joins the rest with dots. For example, "C:\\t\\pkg\\sub" with "pkg"
        /// gives "pkg.sub". If packageName is not among the segments, the result is an empty
        /// string.
        /// </summary>
        private string CreateFullPackageName(string filePath, string packageName)
        {
            var filePathParts = filePath.Split('\\', '/')
                    .SkipWhile(dir => dir != packageName);
            return string.Join(".", filePathParts);
        }

        /// <summary>
        /// The list is cleared first so that a marker left over from the previous request cannot
        /// end this wait at once. The wait has no timeout, so if the script never prints the
        /// marker, it blocks forever.
        /// </summary>
        private void WriteInputAndWait(string input)
        {
            lock (externalProgramOutput)
            {
                externalProgramOutput.Clear();
            }

            standardInput.Write(input);
            while (true)
            {
                lock (externalProgramOutput)
                {
                    // List.Contains compares whole lines, so the marker has to arrive as a line of
                    // its own.
                    if (externalProgramOutput.Contains("PYTHON_INPUT_END"))
                    {
                        break;
                    }
                }
                Thread.Sleep(outputRetryDelay);
            }
        }

        /// <summary>
        /// Sends the fixed runClassTeardown() line and waits for the same end marker as RunTest,
        /// but does not inspect the output.
        /// </summary>
        public void RunClassTearDown()
        {
            var runClassTeardownTemplate = new PythonRunClassTeardownTemplate();
            string transformedScript = runClassTeardownTemplate.TransformText();

            WriteInputAndWait(transformedScript);
        }


        /// <summary>
        /// Runs on a thread-pool thread, so the list is only touched under the lock shared with the
        /// reading methods.
        /// </summary>
        private void ExternalProgram_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
            {
                return;
            }
            var line = e.Data;

            lock (externalProgramOutput)
            {
                externalProgramOutput.Add(line);
            }

            if (!outputLogFilter.Contains(line))
            {
                Logging.Loggers[LogDomain.Common].LogNotification(line);
            }
        }

        /// <summary>
        /// Unsubscribes first, then kills the interpreter and releases the Process object.
        /// </summary>
        public void Dispose()
        {
            externalProgram.OutputDataReceived -= ExternalProgram_OutputDataReceived;
            externalProgram.Kill();
            externalProgram.Dispose();
        }
    }
}
