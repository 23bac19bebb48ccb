/*
 * Holds the five counters shown for a tree node; nodes combine their members' counts by adding
 * them in with Add.
 */
using System.Windows;

namespace BrimeTor.TestsRunnerUI.TreeOverview
{
    public class TestsResultsTreeItemStatistics
    {
        public int SelectedTestsCount { get; set; }
        public int PassedTestsCount { get; set; }
        public int FailedTestsCount { get; set; }
        public int SkippedTestsCount { get; set; }
        public int NotEligibleTestsCount { get; set; }

        /// <summary>
        /// Adds each counter of the argument into this instance and leaves the argument unchanged.
        /// </summary>
        public void Add(TestsResultsTreeItemStatistics testStatistics)
        {
            this.SelectedTestsCount += testStatistics.SelectedTestsCount;
            this.PassedTestsCount += testStatistics.PassedTestsCount;
            this.FailedTestsCount += testStatistics.FailedTestsCount;
            this.SkippedTestsCount += testStatistics.SkippedTestsCount;
            this.NotEligibleTestsCount += testStatistics.NotEligibleTestsCount;
        }
    }
}
