/*
 * Executes one C++ test executable as a single test element and mirrors its progress into the test
 * tree. Run first registers every non-group node with the shared results collector. It then starts
 * the process and parses each stdout line. Start lines (@>>nr:type:name@) and end lines
 * (@<<nr:type:name@:result) are matched by name to tree nodes and re-logged with the node's own
 * sequence number, and end lines record the parsed result. Any other line is logged unchanged.
 * Completion depends on a flag set by the null end-of-output line, not on process exit. Skip,
 * ConsiderNotEligible and ConsiderFailed each record one outcome for the whole assembly under a
 * freshly issued index.
 */
using BrimeTor.Common.CSharp;
using BrimeTor.IntegrationTests.Base.Configuration.Tree;
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Tools;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace BrimeTor.IntegrationTests.Base.Engines
{
    public class CppTestAssemblyExecutor : ITestElementExecution
    {
        private ContinuousCppTestProcess testProcess;
        /// <summary>
        /// Written by the output callback thread and read by the waiting loop in Run; volatile
        /// makes the write visible across threads.
        /// </summary>
        private volatile bool testOutputProcessed;

        private readonly TestAssemblyNode testAssemblyNode;
        private readonly RunOptions runOptions;
        private readonly string testExecutablePath;
        private readonly string tempCppTestListFilePath;

        /// <summary>
        /// Holds the parent of the most recently started group node whose parent is not the
        /// assembly root. It is used to emit a closing GRP marker once that parent's last child
        /// ends.
        /// </summary>
        private TestGroupNode topLevelGroupNode;
        public string Name { get; }

        public TestElementStatus Status => testAssemblyNode.TestResult;

        public bool IsEligible { get; }

        public bool SkipSilently { get; }

        /// <summary>
        /// IsEligible is set to true here and not changed anywhere else in this class.
        /// </summary>
        public CppTestAssemblyExecutor(RunOptions runOptions, string testExecutablePath, string tempCppTestListFilePath, TestAssemblyNode testAssemblyNode)
        {
            this.runOptions = runOptions;
            this.testExecutablePath = testExecutablePath;
            this.tempCppTestListFilePath = tempCppTestListFilePath;
            IsEligible = true;
            Name = Path.GetFileName(this.testExecutablePath);
            this.testAssemblyNode = testAssemblyNode;
        }

        /// <summary>
        /// Blocks until the executable's output stream has been fully delivered.
        /// </summary>
        public void Run()
        {
            RegisterAllTestsInAssembly();

            testOutputProcessed = false;
            try
            {
                if (IsEligible || runOptions.ForceAllTestsEligible)
                {
                    testProcess = new ContinuousCppTestProcess(
                        testExecutablePath,
                        tempCppTestListFilePath,
                        runOptions.StopOnFirstError,
                        runOptions.IpAddress,
                        runOptions.TagsEnabled,
                        runOptions.AttachDebuggerOnStart);

                    testProcess.RegisterTestOutputReceivedHandler(HandleTestOutput);
                    testProcess.RunTests();

                    // Waits for the null Data line, which arrives after the last real output line,
                    // so no line is lost even when RunTests returned on exit first. The loop has
                    // no timeout.
                    while (!testOutputProcessed) //wait for process to finish
                    {
                        Thread.Sleep(100);
                    }
                    testProcess.Close();
                }
                else
                {
                    ConsiderNotEligible();
                }

            }
            catch (Exception e)
            {
                IntegrationTestsLoggingHelper.LogError("An error has occurred when running " + Name, e);
                ConsiderFailed();
            }
            finally
            {
                // testProcess can still be null if construction threw, hence the null-conditional
                // call.
                testProcess?.UnRegisterTestOutputReceivedHandler(HandleTestOutput);
            }
        }

        /// <summary>
        /// For example, "@&gt;&gt;00012:TST:MyTest@" gives type "TST" and name "MyTest".
        /// "@&lt;&lt;00012:TST:MyTest@:Passed" also gives the result "Passed". The number captured
        /// from the executable is ignored, and the tree's sequence number is used instead. The
        /// start pattern needs "&gt;&gt;" and the end pattern needs "&lt;&lt;", so no line matches
        /// both.
        /// </summary>
        private void HandleTestOutput(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null) // process finished
            {
                testOutputProcessed = true;
                return;
            }

            var startRegex = new Regex(@"^@>>(\d*):(\w*):(\w*)@", RegexOptions.Compiled);
            var endRegex = new Regex(@"^@<<(\d*):(\w*):(\w*)@:(\w*)", RegexOptions.Compiled);



            Match startMatch = startRegex.Match(e.Data);
            Match endMatch = endRegex.Match(e.Data);

            if (startMatch.Success)
            {
                HandleTestBegin(startMatch.Groups[2].Value, startMatch.Groups[3].Value);
            }
            else if (endMatch.Success)
            {
                HandleTestEnd(endMatch.Groups[2].Value, endMatch.Groups[3].Value, endMatch.Groups[4].Value);
            }
            else
            {
                Logging.Loggers[LogDomain.Common].LogNotification(e.Data);
            }
        }

        /// <summary>
        /// Names not found in the tree are ignored and are not logged. For a nested group, the
        /// parent's GRP start marker is logged before the node's own marker. Sequence numbers are
        /// zero-padded to five digits, so 12 becomes 00012. The index provider is set so that later
        /// logging is attributed to this node.
        /// </summary>
        private void HandleTestBegin(string type, string testName)
        {
            if (!testAssemblyNode.TryGetNodeByName(testName, out ITestTreeNode testNode))
            {
                return;
            }

            int sequenceNr = testNode.SequenceNumber;

            if (testNode.IsGroupNode() && testNode.Parent != null && testNode.Parent != testAssemblyNode)
            {
                topLevelGroupNode = testNode.Parent;
                Logging.Loggers[LogDomain.Common].LogNotification($"@>>{topLevelGroupNode.SequenceNumber:D5}:GRP:{topLevelGroupNode.Name}@");
            }

            Logging.Loggers[LogDomain.Common].LogNotification($"@>>{sequenceNr:D5}:{type}:{testName}@");
            ServiceLocator.Current.GetInstance<TestIndexProvider>().SetIndex(sequenceNr);
        }

        /// <summary>
        /// Only non-group nodes whose result parses as a TestElementStatus name or number update
        /// the node and the collector. The collector is keyed by assembly name, not test name. The
        /// end marker is always logged with the raw result text. When the node is the last child of
        /// the tracked group, a closing GRP marker follows carrying the assembly's overall result.
        /// </summary>
        private void HandleTestEnd(string type, string testName, string result)
        {
            if (!testAssemblyNode.TryGetNodeByName(testName, out ITestTreeNode testNode))
            {
                return;
            }

            int sequenceNr = testNode.SequenceNumber;

            if (!testNode.IsGroupNode() && Enum.TryParse(result, out TestElementStatus parsedStatus))
            {
                Console.WriteLine($"{testNode.Name} status: {parsedStatus}");

                testNode.AddTestResult(parsedStatus);
                GetTestResultsCollector().UpdateTestResult(testAssemblyNode.Name, parsedStatus);
            }

            Logging.Loggers[LogDomain.Common].LogNotification($"@<<{sequenceNr:D5}:{type}:{testName}@:{result}");

            if (topLevelGroupNode != null && testNode == topLevelGroupNode.GetChildren().Last())
            {
                Logging.Loggers[LogDomain.Common].LogNotification($"@<<{topLevelGroupNode.SequenceNumber:D5}:GRP:{topLevelGroupNode.Name}@:{testAssemblyNode.TestResult}");
            }
        }

        /// <summary>
        /// Skip, ConsiderNotEligible and ConsiderFailed all follow the same sequence: a start
        /// marker under a new index, a note, the status added to the assembly statistics, an end
        /// marker showing the updated Status, and then the collector update.
        /// </summary>
        public void Skip()
        {
            int testSequenceNr = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteTestStart(testAssemblyNode.Name, testAssemblyNode.Name, testSequenceNr);
            IntegrationTestsLoggingHelper.LogNotification("Test has been decided to be skipped from the outside.");
            testAssemblyNode.TestStatistics.AddTestResult(TestElementStatus.Skipped);
            IntegrationTestsLoggingHelper.WriteTestEnd(testAssemblyNode.Name, testAssemblyNode.Name, testSequenceNr, Status.ToString());
            GetTestResultsCollector().UpdateTestResult(testAssemblyNode.Name, TestElementStatus.Skipped);
        }

        public void ConsiderNotEligible()
        {
            int testSequenceNr = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteTestStart(testAssemblyNode.Name, testAssemblyNode.Name, testSequenceNr);
            IntegrationTestsLoggingHelper.LogNotification("Test has been marked as not eligible from the outside.");
            testAssemblyNode.TestStatistics.AddTestResult(TestElementStatus.NotEligible);
            IntegrationTestsLoggingHelper.WriteTestEnd(testAssemblyNode.Name, testAssemblyNode.Name, testSequenceNr, Status.ToString());
            GetTestResultsCollector().UpdateTestResult(testAssemblyNode.Name, TestElementStatus.NotEligible);
        }

        public void ConsiderFailed()
        {
            int testSequenceNr = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteTestStart(testAssemblyNode.Name, testAssemblyNode.Name, testSequenceNr);
            IntegrationTestsLoggingHelper.LogNotification("Test has been marked as failed from the outside.");
            testAssemblyNode.TestStatistics.AddTestResult(TestElementStatus.Failed);
            IntegrationTestsLoggingHelper.WriteTestEnd(testAssemblyNode.Name, testAssemblyNode.Name, testSequenceNr, Status.ToString());
            GetTestResultsCollector().UpdateTestResult(testAssemblyNode.Name, TestElementStatus.Failed);
        }

        /// <summary>
        /// Registers one expected test per non-group node, all under the assembly's name. The
        /// collector therefore expects that many results for this assembly.
        /// </summary>
        private void RegisterAllTestsInAssembly()
        {
            var testResultsCollector = GetTestResultsCollector();
            testAssemblyNode.Traverse(node =>
            {
                if (!node.IsGroupNode())
                {
                    testResultsCollector.RegisterTest(testAssemblyNode.Name);
                }
            }, false);
        }

        private TestsResultsCollector GetTestResultsCollector()
        {
            return ServiceLocator.Current.GetInstance<TestsResultsCollector>();
        }
    }
}
