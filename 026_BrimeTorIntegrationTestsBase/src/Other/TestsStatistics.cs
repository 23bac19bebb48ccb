/*
 * Counts expected tests and their outcomes in four buckets, and records local start and end times
 * for the run. AddTest raises the expected count, and each AddTestResult call adds to one bucket.
 */
using BrimeTor.IntegrationTests.Base.Engines;
using BrimeTor.IntegrationTests.Base.Model;
using System;

namespace BrimeTor.IntegrationTests.Base.Other
{
    public class TestsStatistics
    {
        private DateTime endTime;
        private DateTime startTime;

        public int TestsCount { get; private set; }
        public int TestsNotEligible { get; private set; }
        public int TestsSucceeded { get; private set; }
        public int TestsFailed { get; private set; }
        public int TestsSkipped { get; private set; }

        public TestsStatistics()
        {
            InitCounters();
        }

        /// <summary>
        /// If RecordEndTimeNow was never called, endTime is still the default DateTime, so the
        /// result is a large negative span.
        /// </summary>
        public TimeSpan TotalTime => endTime - startTime;

        public void RecordStartTimeNow()
        {
            startTime = DateTime.Now;
        }

        public void RecordEndTimeNow()
        {
            endTime = DateTime.Now;
        }

        public void AddTest()
        {
            TestsCount++;
        }

        public void AddTestResult(ITestElementExecution test)
        {
            AddTestResult(test.Status);
        }

        /// <summary>
        /// A status that matches none of the four cases is silently left uncounted.
        /// </summary>
        public void AddTestResult(TestElementStatus status)
        {
            switch (status)
            {
                case TestElementStatus.NotEligible:
                    TestsNotEligible++;
                    break;
                case TestElementStatus.Passed:
                    TestsSucceeded++;
                    break;
                case TestElementStatus.Skipped:
                    TestsSkipped++;
                    break;
                case TestElementStatus.Failed:
                    TestsFailed++;
                    break;
            }
        }

        /// <summary>
        /// For example, 3 registered tests with 2 passed and 1 skipped give true. Extra results, or
        /// results that were never registered, make the sums differ and give false.
        /// </summary>
        public bool AllTestsFinished()
        {
            return TestsCount == TestsNotEligible + TestsSucceeded + TestsFailed + TestsSkipped;
        }

        private void InitCounters()
        {
            TestsCount = 0;
            TestsNotEligible = 0;
            TestsSucceeded = 0;
            TestsFailed = 0;
            TestsSkipped = 0;
        }
    }
}
