/*
 * Holds one parsed test: TestOutputParser fills the name, dotted group, log, result and times, the
 * memo parser sets Memo, and comparison sets Trend. Skipped and NotImplemented count as neither
 * failed nor succeeded.
 */
namespace BrimeTor.TestsReporter.Model
{
    using System;

    public class TestData
    {
        public string Name;
        public string Group;
        public string Log;
        public string Memo;
        public TestResult Result;
        public ResultTrend Trend;
        public DateTime? TimeStart;
        public DateTime? TimeEnd;
        public TimeSpan? Duration;
        public int DurationClass;

        public bool HasFailed => Result == TestResult.Failed || Result == TestResult.FailedBad ||
                                 Result == TestResult.ServerCrash;

        public bool HasSucceeded => Result == TestResult.Passed;
    }
}
