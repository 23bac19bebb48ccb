/*
 * Runs an external console test process and turns the lines it writes to its output file into
 * events. ThreadRunConsoleApp starts a TextFileWatcher on the output file and launches the process
 * with the output path, configuration path and option switches as arguments. It waits for the
 * process to exit, then polls until the summary-end line has been read; the watcher is detached
 * and stopped whether or not this succeeds. Each line the watcher reports goes through four
 * parsers that raise test-start, test-end and status events, and is then forwarded through
 * OutputFileLineAdded. The comeToEndOfFile flag is shared by the line callback, the start-failure
 * path and the polling loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BrimeTor.IntegrationTests.Base.Tools;
using BrimeTor.TestsRunnerUI.Base;
using BrimeTor.TestsRunnerUI.Base.EventArgs;
using BrimeTor.TestsRunnerUI.FileIO;
using BrimeTor.TestsRunnerUI.OptionsNs;
using BrimeTor.TestsRunnerUI.TreeOverview;
using PathClass = System.IO.Path;

namespace BrimeTor.TestsRunnerUI
{
    public class ConsoleAppRunner
    {
        #region Events

        /// <summary>
        /// Raised for every watched line after all parsers have run on it, passing the watcher's
        /// own event args through unchanged.
        /// </summary>
        public event LineAddedEventHandler OutputFileLineAdded;

        #endregion

        #region Variables

        private readonly string consoleAppDirectory;

        private readonly string consoleAppExecutableFileName;

        private readonly string consoleAppConfigurationDirectory;

        private readonly string consoleAppConfigurationFileName;

        private readonly string consoleAppOutputDirectory;

        private readonly string consoleAppOutputFileName;

        /// <summary>
        /// Set once the summary-end line is parsed or the process fails to start, which ends the
        /// polling wait; it is reset only at the start of a run.
        /// </summary>
        private bool comeToEndOfFile;

        public event TestElementStateChangedEventHandler TestElementStateChange;

        public event TestElementEndedEventHandler TestElementEnded;

        public event EventHandler ConsoleAppEnded;

        #endregion

        #region Constructors

        /// <summary>
        /// Paths are stored as given and combined only when the process is started; none are
        /// checked here.
        /// </summary>
        public ConsoleAppRunner(string consoleAppDirectory, string consoleAppExecutableFileName, string consoleAppConfigurationDirectory, string consoleAppConfigurationFileName, string consoleAppOutputDirectory, string consoleAppOutputFileName)
        {
            this.consoleAppDirectory = consoleAppDirectory;
            this.consoleAppExecutableFileName = consoleAppExecutableFileName;
            this.consoleAppConfigurationDirectory = consoleAppConfigurationDirectory;
            this.consoleAppConfigurationFileName = consoleAppConfigurationFileName;
            this.consoleAppOutputDirectory = consoleAppOutputDirectory;
            this.consoleAppOutputFileName = consoleAppOutputFileName;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The watcher is started before the process, so lines written from the first moment can be
        /// seen. It stays attached after the process exits until the summary-end line arrives.
        /// ConsoleAppEnded is raised before that wait, so listeners may still receive lines after
        /// it.
        /// </summary>
        public void ThreadRunConsoleApp()
        {
            // Cleared so an end line or a start failure from a previous run does not cut this
            // run's wait short.
            comeToEndOfFile = false;
            var fileWatcher = new TextFileWatcher();
            fileWatcher.Start(consoleAppOutputDirectory, consoleAppOutputFileName);
            fileWatcher.LineAdded += TextFileWatcher_LineAdded;
            try
            {
                ExecuteConsoleApp();

                WaitTillOutputFileIsClosed();
            }
            finally
            {
                fileWatcher.LineAdded -= TextFileWatcher_LineAdded;
                fileWatcher.Stop();
            }
        }

        public void RunConsoleAppInSeparateThread()
        {
            // A background thread does not keep the application alive on exit; the thread is not
            // joined, so callers learn of completion only through ConsoleAppEnded.
            Thread thread = new Thread(ThreadRunConsoleApp) { IsBackground = true };
            thread.Start();
        }

        private void ExecuteConsoleApp()
        {
            // Arguments start with the enquoted output file path and the enquoted configuration
            // file path, separated by a space; each switch that follows is added only if its
            // option is set.
            string arguments = StringTools.Enquote(PathClass.Combine(consoleAppOutputDirectory, consoleAppOutputFileName)) + " " + StringTools.Enquote(PathClass.Combine(consoleAppConfigurationDirectory, consoleAppConfigurationFileName));
            arguments += " \"/ipAddress=" + Options.IpAddress?.Replace("\"", string.Empty) + "\"";
            arguments += Options.StopOnFirstError ? " /stopOnFirstError" : string.Empty;
            arguments += Options.AttachDebuggerOnStart ? " /attachDebugger" : string.Empty;
            arguments += Options.AllTestsEligible ? " /allTestsEligible" : string.Empty;
            arguments += Options.RandomizeTestOrder ? " /randomizeTestOrder" : string.Empty;
            arguments += Options.HideExitCodeMessages ? " /hideExitCodeMessages" : string.Empty;

            var consoleAppProcess = new System.Diagnostics.Process();
            consoleAppProcess.StartInfo.FileName = PathClass.Combine(consoleAppDirectory, consoleAppExecutableFileName);
            consoleAppProcess.StartInfo.Arguments = arguments;
            consoleAppProcess.StartInfo.WorkingDirectory = consoleAppDirectory;
            consoleAppProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            try
            {
                consoleAppProcess.Start();
                // Blocks this thread until the process exits; output lines keep arriving through
                // the watcher meanwhile.
                consoleAppProcess.WaitForExit();
            }
            catch (System.ComponentModel.Win32Exception exception)
            {
                // Win32 start failures carry this HResult and are swallowed; the wait for the
                // summary line is then skipped. ConsoleAppEnded is raised after a swallowed failure too.
                if (exception.HResult != -2147467259)
                {
                    throw;
                }

                // No summary line will follow a failed start, so the flag is set here to let the
                // polling wait finish.
                comeToEndOfFile = true;
            }

            OnConsoleAppEnded(this, EventArgs.Empty);
        }

        private void CheckIfLastLine(string line)
        {
            // The or-assignment keeps the flag true once any line has matched; later lines cannot
            // clear it.
            comeToEndOfFile |= OutputFileParser.TryParseTextLineForSummaryEnd(line);
        }

        private void CheckForTestElementResult(string line)
        {
            // The nullable pair carries both the identifier and the status, and it is read only
            // when parsing succeeded.
            if (OutputFileParser.TryParseTextLineForTestElementResult(line, out KeyValuePair<TestElementIdentifier, BrimeTor.IntegrationTests.Base.Model.TestElementStatus>? testInfo))
            {
                TestElementStateChange?.Invoke(this, new TestElementStateChangedEventArgs(testInfo.Value.Key, testInfo.Value.Value));
            }
        }

        private void CheckIfTestElementStarted(string line)
        {
            if (OutputFileParser.TryParseTextLineForTestElementStart(line, out TestElementIdentifier testItemIdentifier))
            {
                // A start line is reported as the Running status, so start lines and result lines
                // both go out through TestElementStateChange.
                TestElementStateChange?.Invoke(this, new TestElementStateChangedEventArgs(testItemIdentifier, IntegrationTests.Base.Model.TestElementStatus.Running));
            }
        }

        private void CheckIfTestElementEnded(string line)
        {
            if (OutputFileParser.TryParseTextLineForTestElementEnd(line, out TestElementIdentifier testItemIdentifier))
            {
                TestElementEnded?.Invoke(this, new TestElementEndedEventArgs(testItemIdentifier));
            }
        }

        private void TextFileWatcher_LineAdded(object sender, LineAddedEventArgs e)
        {
            string lineAdded = e.LineAdded;
            // Every line goes through all four checks, and none of them stops the others; the
            // end-of-file check runs first, and the line is forwarded to OutputFileLineAdded last.
            CheckIfLastLine(lineAdded);
            CheckIfTestElementStarted(lineAdded);
            CheckIfTestElementEnded(lineAdded);
            CheckForTestElementResult(lineAdded);
            OutputFileLineAdded?.Invoke(this, e);
        }

        private void OnConsoleAppEnded(object sender, EventArgs e)
        {
            ConsoleAppEnded?.Invoke(this, e);
        }

        private void WaitTillOutputFileIsClosed()
        {
            // Polls every 500 ms and exits only after the line handler or a failed start has set
            // comeToEndOfFile.
            while (!comeToEndOfFile)
            {
                Thread.Sleep(500);
            }
        }

        #endregion
    }
}
