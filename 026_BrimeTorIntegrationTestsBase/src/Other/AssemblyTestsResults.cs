/*
 * Per-assembly wrapper that creates its own TestsStatistics and forwards every call to it.
 * RegisterTest raises the expected count, and each UpdateTestResult overload files one outcome.
 * Once one result has arrived per registered test, AllTestsFinished on the statistics returns
 * true.
 */
using BrimeTor.IntegrationTests.Base.Engines;
using BrimeTor.IntegrationTests.Base.Model;

namespace BrimeTor.IntegrationTests.Base.Other
{
    internal class AssemblyTestsResults
    {
        public TestsStatistics TestStatistics { get; }
        public string TestAssemblyFileName { get; }

        public AssemblyTestsResults(string testAssemblyFileName)
        {
            TestAssemblyFileName = testAssemblyFileName;
            TestStatistics = new TestsStatistics();
        }

        public void RecordStartTimeNow()
        {
            TestStatistics.RecordStartTimeNow();
        }

        public void RecordEndTimeNow()
        {
            TestStatistics.RecordEndTimeNow();
        }

        public void RegisterTest()
        {
            TestStatistics.AddTest();
        }

        public void UpdateTestResult(ITestElementExecution test)
        {
            TestStatistics.AddTestResult(test);
        }
        public void UpdateTestResult(TestElementStatus status)
        {
            TestStatistics.AddTestResult(status);
        }
    }
}
