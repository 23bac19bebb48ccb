/*
 * Runs a single Python test method through a ContinuousPythonTestProcess and reports its outcome.
 * Each constructor registers the test with the TestsResultsCollector from ServiceLocator. Every
 * entry point (Run, Skip, ConsiderNotEligible, ConsiderFailed) takes a new order index, writes
 * start and end log entries and then pushes the final Status to that collector. Run uses the
 * process injected by the folder executor when there is one; otherwise it starts and tears down a
 * process of its own for this one test.
 */
using System;
using BrimeTor.IntegrationTests.Base.Exceptions;
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Tests;
using BrimeTor.IntegrationTests.Base.Tools;

namespace BrimeTor.IntegrationTests.Base.Engines
{
    /// <summary>
    /// Executes a method on a Python file (module) which inherits from PythonTestBase,
    /// through a continuous Python test process.
    /// </summary>
    public class PythonTestExecutor : TestBase, ITestElementExecution
    {
        private readonly string packageName;
        /// <summary>
        /// moduleName and className, with Name as the method, identify the test that RunTestCore
        /// asks the Python process to run.
        /// </summary>
        private readonly string moduleName;
        private readonly string className;

        private readonly RunOptions options;

        // hack-ish but there's no better way.
        private readonly string filePath;

        /// <summary>
        /// Order is required to be set at the time of calling Run(), because tests can be added in between
        /// the creation of this object and the call of Run() by the ParallelTestsScheduler.
        /// Furthermore, when tests are run in a test-group (a single Python process), order is given by the
        /// group-processesing node.
        /// </summary>
        private int orderIndex;

        /// <summary>
        /// Null unless InjectTestProcess was called; an injected process is owned and torn down by
        /// the folder executor.
        /// </summary>
        private ContinuousPythonTestProcess testProcess;

        /// <summary>
        /// Gets the name of the method on Python class (which is named as the file, which represents the module)
        /// which is this test.
        /// </summary>
        public string Name { get; private set; }

        public TestElementStatus Status { get; private set; }

        public bool IsEligible { get; set; }

        /// <summary>
        /// Get-only and assigned in neither constructor, so it stays false and the folder executor
        /// never treats a single test as silent.
        /// </summary>
        public bool SkipSilently { get; }

        /// <summary>
        /// Used when the test coordinates are known directly; the test starts eligible. A
        /// TestsResultsCollector must already be registered in ServiceLocator, since RegisterTest
        /// is called on the instance it returns.
        /// </summary>
        public PythonTestExecutor(
            RunOptions options,
            string filePath,
            string methodName,
            string className,
            string moduleName,
            string packageName)
        {
            this.options = options;

            this.filePath = filePath;
            this.packageName = packageName;
            this.moduleName = moduleName;
            this.className = className;
            Name = methodName;


            this.IsEligible = true;
            GetTestResultsCollector().RegisterTest(this);
        }

        /// <summary>
        /// Used by folder discovery; eligibility comes from the parent folder's is_eligible.py
        /// result instead of being assumed true.
        /// </summary>
        public PythonTestExecutor(
            RunOptions options,
            PythonTestInfo pythonTestInfo,
            string filePath,
            bool groupEligibility)
        {
            this.options = options;

            this.filePath = filePath;
            this.packageName = pythonTestInfo.PackageName;
            this.moduleName = pythonTestInfo.ModuleName;
            this.className = pythonTestInfo.ClassName;
            Name = pythonTestInfo.MethodName;

            this.IsEligible = groupEligibility;
            GetTestResultsCollector().RegisterTest(this);
        }

        /// <summary>
        /// Status becomes Passed only when ConfigureTest, PrepareTest and RunTestCore all return.
        /// FinalizeTest runs either way, and an exception it throws replaces one from the test
        /// body.
        /// </summary>
        public void Run()
        {
            orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteTestStart(
                Name,
                Name,
                orderIndex);

            try
            {
                if (IsEligible || options.ForceAllTestsEligible)
                {
                    // While the test executes, Running is visible to the parent folder's Status,
                    // where it counts as Unknown.
                    Status = TestElementStatus.Running;

                    try
                    {
                        this.ConfigureTest(options.IpAddress);
                        PrepareTest();

                        // if this test was injected with a continuous-test-process, use it
                        RunTestCore();
                    }
                    finally
                    {
                        FinalizeTest();
                    }
                    Status = TestElementStatus.Passed;
                }
                else
                {
                    Status = TestElementStatus.NotEligible;
                }
            }
            catch (TestSkippedException)
            {
                // The dedicated exceptions map straight to statuses without logging; any other
                // exception is logged and counts as Failed.
                Status = TestElementStatus.Skipped;
            }
            catch (TestNotEligibleException)
            {
                Status = TestElementStatus.NotEligible;
            }
            catch (TestFailedException)
            {
                Status = TestElementStatus.Failed;
            }
#pragma warning disable CA1031 // catching general execeptions
            catch (Exception ex)
#pragma warning restore CA1031
            {
                IntegrationTestsLoggingHelper.LogError("An error has occurred when running " + Name, ex);
                Status = TestElementStatus.Failed;
            }

            IntegrationTestsLoggingHelper.WriteTestEnd(
                Name,
                Name,
                orderIndex,
                Status.ToString());

            // The collector receives the final status only after the end log entry is written.
            GetTestResultsCollector().UpdateTestState(this);
        }

        /// <summary>
        /// Skip, ConsiderNotEligible and ConsiderFailed set the status directly without touching
        /// Python, but still log and report like Run.
        /// </summary>
        public void Skip()
        {
            orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteTestStart(
                Name,
                Name,
                orderIndex);

            IntegrationTestsLoggingHelper.LogNotification("Test was marked as skipped");
            Status = TestElementStatus.Skipped;

            IntegrationTestsLoggingHelper.WriteTestEnd(
                Name,
                Name,
                orderIndex,
                Status.ToString());

            GetTestResultsCollector().UpdateTestState(this);
        }

        public void ConsiderNotEligible()
        {
            orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteTestStart(
                Name,
                Name,
                orderIndex);

            IntegrationTestsLoggingHelper.LogNotification("Test was marked as not eligible");
            Status = TestElementStatus.NotEligible;

            IntegrationTestsLoggingHelper.WriteTestEnd(
                Name,
                Name,
                orderIndex,
                Status.ToString());

            GetTestResultsCollector().UpdateTestState(this);
        }

        public void ConsiderFailed()
        {
            orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteTestStart(
                Name,
                Name,
                orderIndex);

            IntegrationTestsLoggingHelper.LogNotification("Test was marked as failed");
            Status = TestElementStatus.Failed;

            IntegrationTestsLoggingHelper.WriteTestEnd(
                Name,
                Name,
                orderIndex,
                Status.ToString());

            GetTestResultsCollector().UpdateTestState(this);
        }

        /// <summary>
        /// Must be called before Run for the test to share the group's process; the reference is
        /// kept for any later Run.
        /// </summary>
        public void InjectTestProcess(ContinuousPythonTestProcess injectedTestProcess)
        {
            testProcess = injectedTestProcess;
        }

        /// <summary>
        /// With no injected process, a fresh process is created for this single test, and
        /// RunClassTearDown is called before disposal; the local variable shadows the field. With
        /// an injected process, tear-down is left to its owner. ipAddress comes from the base
        /// class.
        /// </summary>
        public override void RunTestCore()
        {
            if (testProcess == null)
            {
                using (ContinuousPythonTestProcess testProcess = new ContinuousPythonTestProcess(
                       PythonCommandLineRunner.GetPythonExePath()))
                {
                    try
                    {
                        testProcess.RunTest(filePath, moduleName, options.PythonTestsPackageName, className, Name, ipAddress);
                    }
                    finally
                    {
                        testProcess.RunClassTearDown();
                    }
                }
            }
            else
            {
                testProcess.RunTest(filePath, moduleName, options.PythonTestsPackageName, className, Name, ipAddress);
            }
        }

        public override void FinalizeTest()
        {
            // nothing to do here: the Python process is owned either by
            // the injected test process or by RunTestCore itself
        }

        /// <summary>
        /// Looked up on each call, so a collector registered later replaces the one used earlier.
        /// </summary>
        private TestsResultsCollector GetTestResultsCollector()
        {
            return ServiceLocator.Current.GetInstance<TestsResultsCollector>();
        }
    }
}
