/*
 * States a test element, or an aggregated assembly result, can report.
 */
namespace BrimeTor.IntegrationTests.Base.Model
{

    public enum TestElementStatus
    {
        Unknown,
        NotEligible,
        Passed,
        Skipped,
        Failed,
        Running,
        Crashed,
        Loaded,
        NotSelected,
        Partial
    }

}
