namespace BrimeTor.TestsReporter.Model
{
    /// <summary>
    /// Result of one test as decided by TestOutputParser from the log.
    /// </summary>
    public enum TestResult
    {
        Passed,
        Failed,
        FailedBad,
        ServerCrash,
        NotImplemented,
        Skipped
    }
}
