/*
 * Adapts an ITest object to the ITestElementExecution contract used by the scheduler. The
 * constructor registers the wrapper with the TestsResultsCollector from ServiceLocator. Run then
 * drives the test through ConfigureTest, the eligibility check, PrepareTest, RunTestCore and
 * FinalizeTest, turns exceptions into a TestElementStatus and reports it back to the collector.
 * Skip, ConsiderNotEligible and ConsiderFailed record an outcome without running the test, with
 * the same start and end log entries and collector update.
 */
using System;
using BrimeTor.IntegrationTests.Base.Exceptions;
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Tests;
using BrimeTor.IntegrationTests.Base.Tools;

namespace BrimeTor.IntegrationTests.Base.Engines
{
    public class TestExecution : ITestElementExecution
    {
        private readonly RunOptions options;

        /// <summary>
        /// Order is required to be set at the time of calling Run(), because tests can be added in between
        /// the creation of this object and the call of Run() by the ParallelTestsScheduler.
        /// </summary>
        private int orderIndex;

        /// <summary>
        /// Runtime type name of the implementation, used as the class label in log entries.
        /// </summary>
        private readonly string className;

        public TestExecution(RunOptions options, ITest implementation)
        {
            this.options = options;

            Implementation = implementation;
            this.className = Implementation.GetType().Name;
            // Stays Unknown until one of the entry points sets a result.
            Status = TestElementStatus.Unknown;

            GetTestResultsCollector().RegisterTest(this);
        }

        public ITest Implementation { get; private set; }

        public string Name
        {
            get { return Implementation.Name; }
        }

        /// <summary>
        /// Read from the implementation each time, so it reflects any configuration done during
        /// Run.
        /// </summary>
        public bool IsEligible
        {
            get { return Implementation.IsEligible; }
        }

        /// <summary>
        /// Get-only and never assigned here, so it is always false.
        /// </summary>
        public bool SkipSilently { get; }

        public TestElementStatus Status
        {
            get;
            protected set;
        }

        /// <summary>
        /// ConfigureTest runs before the eligibility check, so the implementation can decide
        /// IsEligible from the IP address; it also runs for a test that then turns out ineligible.
        /// </summary>
        public void Run()
        {
            orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteTestStart(
                this.className,
                Implementation.Name,
                orderIndex);

            try
            {
                Implementation.ConfigureTest(options.IpAddress);
                if (Implementation.IsEligible || options.ForceAllTestsEligible)
                {
                    Status = TestElementStatus.Running;

                    try
                    {
                        Implementation.PrepareTest();
                        Implementation.RunTestCore();
                    }
                    finally
                    {
                        // FinalizeTest runs even when preparation or the test body throws.
                        Implementation.FinalizeTest();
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
                Status = TestElementStatus.Skipped;
            }
            catch (TestNotEligibleException)
            {
                Status = TestElementStatus.NotEligible;
            }
#pragma warning disable CA1031 // catching general execeptions
            catch (Exception ex)
#pragma warning restore CA1031
            {
                // No separate handler for failure exceptions exists here. Any exception other than
                // the skip and not-eligible ones, including one thrown by ConfigureTest, is logged
                // and counts as Failed.
                IntegrationTestsLoggingHelper.LogError("An error has occurred when running " + Implementation.Name + ".", ex);
                Status = TestElementStatus.Failed;
            }

            IntegrationTestsLoggingHelper.WriteTestEnd(
                this.className,
                Implementation.Name,
                orderIndex,
                Status.ToString());

            GetTestResultsCollector().UpdateTestState(this);
        }

        /// <summary>
        /// Records Skipped without calling any ITest method; ConsiderNotEligible and ConsiderFailed
        /// follow the same pattern with their own status.
        /// </summary>
        public void Skip()
        {
            orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteTestStart(
                this.className,
                Implementation.Name,
                orderIndex);

            IntegrationTestsLoggingHelper.LogNotification("Test has been decided to be skipped from the outside.");
            Status = TestElementStatus.Skipped;

            IntegrationTestsLoggingHelper.WriteTestEnd(
                this.className,
                Implementation.Name,
                orderIndex,
                Status.ToString());

            GetTestResultsCollector().UpdateTestState(this);
        }

        public void ConsiderNotEligible()
        {
            orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteTestStart(
                this.className,
                Implementation.Name,
                orderIndex);

            IntegrationTestsLoggingHelper.LogNotification("Test has been marked as not eligible from the outside.");
            Status = TestElementStatus.NotEligible;

            IntegrationTestsLoggingHelper.WriteTestEnd(
                this.className,
                Implementation.Name,
                orderIndex,
                Status.ToString());

            GetTestResultsCollector().UpdateTestState(this);
        }

        public void ConsiderFailed()
        {
            orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteTestStart(
                this.className,
                Implementation.Name,
                orderIndex);

            IntegrationTestsLoggingHelper.LogNotification("Test has been marked as failed from the outside.");
            Status = TestElementStatus.Failed;

            IntegrationTestsLoggingHelper.WriteTestEnd(
                this.className,
                Implementation.Name,
                orderIndex,
                Status.ToString());

            GetTestResultsCollector().UpdateTestState(this);
        }

        /// <summary>
        /// Resolved from ServiceLocator on each call.
        /// </summary>
        private TestsResultsCollector GetTestResultsCollector()
        {
            return ServiceLocator.Current.GetInstance<TestsResultsCollector>();
        }
    }
}
