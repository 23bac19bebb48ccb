/*
 * Runs a C++ test executable as a child process and blocks until it exits. The constructor only
 * builds the command line; RunTests starts the process, reads stdout and stderr asynchronously,
 * and polls every 5 ms until the process exits. Each non-null stdout line is added under a lock to
 * a private list. Callers can attach their own handlers to the same output event through the
 * register and unregister methods; a handler added before RunTests receives every line. Dispose
 * kills the process if it is still running and releases it.
 */
using BrimeTor.Common.CSharp.Utilities;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using BrimeTor.Common.CSharp;

namespace BrimeTor.IntegrationTests.Base.Engines
{
    public class ContinuousCppTestProcess : IDisposable
    {
        private readonly Process externalProgram;
        private StreamWriter standardInput;
        private readonly List<string> externalProgramOutput = new List<string>();
        private readonly TimeSpan outputRetryDelay = TimeSpan.FromMilliseconds(5);

        /// <summary>
        /// Each optional flag carries its own trailing space, so plain concatenation keeps the
        /// arguments separate, and the test-list path always comes last, in quotes. For example,
        /// stopOnFirstError true, serverHost "localhost", tagsEnabled true and attachDebugger false
        /// give: --gtest_break_on_failure -s "localhost" "list.txt". A null or empty serverHost
        /// leaves out the -s option entirely.
        /// </summary>
        public ContinuousCppTestProcess(string cppExecutableFilePath, string tempCppTestListFilePath, bool stopOnFirstError, string serverHost = null,
            bool tagsEnabled = true, bool attachDebugger = false)
        {
            string cppStopOnFirstError = stopOnFirstError ? "--gtest_break_on_failure " : "";
            string cppApiEndpoint = string.IsNullOrEmpty(serverHost) ? "" : "-s \"" + serverHost + "\" ";
            string cppTagsEnabled = tagsEnabled ? "" : "--no-tags ";
            string cppAttachDebugger = attachDebugger ? "--attach-debugger " : "";

            externalProgram = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = cppExecutableFilePath,
                    Arguments = cppStopOnFirstError + cppApiEndpoint + cppTagsEnabled + cppAttachDebugger + "\"" + tempCppTestListFilePath + "\"",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = true,
                    RedirectStandardError = true
                }
            };
        }

        /// <summary>
        /// Blocks the calling thread for the whole life of the child process. Both redirected
        /// streams must be read, or the child can stall once a pipe buffer fills. This class only
        /// subscribes a handler to stdout, so stderr lines are read and then dropped.
        /// </summary>
        public void RunTests()
        {
            externalProgram.OutputDataReceived += ExternalProgram_OutputDataReceived;
            externalProgram.Start();
            // The asynchronous reads may only begin after Start; calling them earlier throws.
            externalProgram.BeginOutputReadLine();
            externalProgram.BeginErrorReadLine();
            standardInput = externalProgram.StandardInput;

            // HasExited can turn true before every queued output callback has run, so callers that
            // need all output must wait for the null end-of-stream line themselves.
            while (!externalProgram.HasExited)
            {
                lock (externalProgramOutput)
                {
                }
                Thread.Sleep(outputRetryDelay);
            }
            Logging.Loggers[LogDomain.Common].LogNotification("Process exited.");
        }

        public void RegisterTestOutputReceivedHandler(DataReceivedEventHandler handler)
        {
            externalProgram.OutputDataReceived += handler;
        }

        public void UnRegisterTestOutputReceivedHandler(DataReceivedEventHandler handler)
        {
            externalProgram.OutputDataReceived -= handler;
        }

        /// <summary>
        /// A null Data value signals that the stream has ended and carries no line, so it is not
        /// stored.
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
        }

        /// <summary>
        /// The handler is removed before Kill so that no further lines are added while the process
        /// is torn down.
        /// </summary>
        public void Dispose()
        {
            externalProgram.OutputDataReceived -= ExternalProgram_OutputDataReceived;
            try
            {
                externalProgram.Kill();
            }
            catch (InvalidOperationException)
            {
                // Already exited or never started; nothing to kill.
            }
            externalProgram.Dispose();
        }

        public void Close()
        {
            externalProgram.Close();
        }
    }
}
