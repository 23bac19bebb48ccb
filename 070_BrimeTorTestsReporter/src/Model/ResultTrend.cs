namespace BrimeTor.TestsReporter.Model
{
    /// <summary>
    /// Change of a test's result against the baseline run; Unchanged is the default.
    /// </summary>
    public enum ResultTrend
    {
        Unchanged,
        Improving,
        Worsening
    }
}
