/*
 * Represents an assembly root of the test tree whose state, statistics and run flag are computed
 * from its members rather than stored. State changes and index ordering are forwarded to every
 * member. After each change the assembly raises its own notifications so bound views read the
 * derived values again.
 */
using BrimeTor.IntegrationTests.Base.Model;
using System.Collections.ObjectModel;
using System.Linq;

namespace BrimeTor.TestsRunnerUI.TreeOverview.Items
{
    public class AssemblyTreeItemViewModel : TreeItemBaseViewModel
    {
        public AssemblyTreeItemViewModel() : base()
        {

        }

        public AssemblyTreeItemViewModel(TreeItemBaseViewModel parent) : base(parent)
        {
            // Only this constructor creates Members; the parameterless one leaves it unset.
            this.Members = new ObservableCollection<TreeItemBaseViewModel>();
        }

        /// <summary>
        /// Gets the state of the assembly: Failed if any member failed, otherwise Passed if any member passed, otherwise Unknown
        /// </summary>
        public TestElementStatus AssemblyState
        {
            get
            {
                var state = TestElementStatus.Unknown;
                // Skipped and NotEligible members count as neither, so an assembly of only skipped
                // tests reports Unknown.
                foreach (var member in Members)
                {
                    // A single failed member decides the result at once, and the members after it
                    // are not inspected; for example Passed, Skipped, Failed yields Failed.
                    if (member.State == TestElementStatus.Failed)
                    {
                        return TestElementStatus.Failed;
                    }

                    if (member.State == TestElementStatus.Passed)
                    {
                        state = TestElementStatus.Passed;
                    }
                }

                return state;
            }
        }

        public override TestsResultsTreeItemStatistics TestsResultsTreeItemStatistics
        {
            get
            {
                // Rebuilt on each read by adding up the members' own statistics, which recurse
                // down to the tests.
                TestsResultsTreeItemStatistics testStatistics = new TestsResultsTreeItemStatistics();
                foreach (var member in Members)
                {
                    testStatistics.Add(member.TestsResultsTreeItemStatistics);
                }
                return testStatistics;
            }
        }

        public override TestElementStatus State => this.AssemblyState;

        public override void SetHasBeenRun(TestElementIdentifier testId)
        {
            base.SetHasBeenRun(testId);

            // The flag set by the base call is overwritten here: the assembly counts as run only
            // while at least one member has been run.
            bool anyHasBeenRun = Members.Any(member => member.HasBeenRun);
            if (anyHasBeenRun)
            {
                this.HasBeenRun = true;
            }
            else
            {
                this.HasBeenRun = false;
            }

            OnPropertyChanged(nameof(HasBeenRun));
        }

        public override void SetIndexOrder()
        {
            if (this.Members != null)
            {
                foreach (var member in Members)
                {
                    member.SetIndexOrder();
                }
            }
        }

        public override void SetState(TestElementIdentifier testId, TestElementStatus newState)
        {
            // The assembly's own identifier is never compared; every member receives the update
            // and decides for itself whether it matches.
            foreach (var member in Members)
            {
                member.SetState(testId, newState);
            }

            // Both names are raised because State is computed from the members, and bindings to
            // either would otherwise keep the old value.
            OnPropertyChanged(nameof(AssemblyState));
            OnPropertyChanged(nameof(State));
        }
    }
}
