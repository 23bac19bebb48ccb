namespace BrimeTor.TestsReporter.Model
{
    /// <summary>
    /// Report file format; Html is the default.
    /// </summary>
    public enum OutputFormat
    {
        Html,
        Csv
    }
}
