/*
 * A leaf test item that stores its own status and reports statistics for one test: whether it is
 * checked, and which result counter its status falls into.
 */
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Tools;
using BrimeTor.TestsRunnerUI.Services;

namespace BrimeTor.TestsRunnerUI.TreeOverview.Items
{
    public class TestTreeItemViewModel : TreeItemBaseViewModel
    {
        /// <summary>
        /// Changed only through SetState, which also raises notifications for State.
        /// </summary>
        public TestElementStatus TestState { get; private set; }


        public TestTreeItemViewModel() : base()
        {

        }

        public TestTreeItemViewModel(TreeItemBaseViewModel parent) : base(parent)
        {
        }

        public override TestsResultsTreeItemStatistics TestsResultsTreeItemStatistics
        {
            get
            {
                TestsResultsTreeItemStatistics testStatistics = new TestsResultsTreeItemStatistics();
                // An indeterminate (null) selection is not counted; only an explicit true adds to
                // SelectedTestsCount.
                if (this.IsSelected.HasValue)
                {
                    if (this.IsSelected.Value)
                    {
                        testStatistics.SelectedTestsCount++;
                    }
                }
                // Each test adds at most one result count, selected or not. Unknown and any other
                // state leave the result counters at zero, so the result totals need not match
                // SelectedTestsCount.
                switch (this.State)
                {
                    case TestElementStatus.NotEligible:
                        testStatistics.NotEligibleTestsCount++;
                        break;
                    case TestElementStatus.Passed:
                        testStatistics.PassedTestsCount++;
                        break;
                    case TestElementStatus.Skipped:
                        testStatistics.SkippedTestsCount++;
                        break;
                    case TestElementStatus.Failed:
                        testStatistics.FailedTestsCount++;
                        break;
                }
                // For example, a checked Failed test returns Selected 1 and Failed 1, while an
                // unchecked Passed test returns Selected 0 and Passed 1.
                return testStatistics;
            }
        }

        public override TestElementStatus State => this.TestState;

        public override void SetIndexOrder()
        {
            // A checked test draws the next index from the TestIndexProvider registered by
            // TreeOverviewViewModel; any other selection resets the order to 0.
            if (IsSelected.HasValue && IsSelected.Value)
            {
                this.Identifier.SetOrder(ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex());
            }
            else
            {
                this.Identifier.SetOrder(0);
            }
        }

        public override void SetState(TestElementIdentifier testIdentifier, TestElementStatus newState)
        {
            // Identifier equality, not reference identity, decides the match; a call that does not
            // match leaves the test unchanged.
            if (this.Identifier.Equals(testIdentifier))
            {
                TestState = newState;
                OnPropertyChanged(nameof(TestState));
                OnPropertyChanged(nameof(State));
            }
        }
    }
}
