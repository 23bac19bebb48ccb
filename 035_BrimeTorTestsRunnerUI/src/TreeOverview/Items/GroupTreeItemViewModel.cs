/*
 * A group node that stores its own status, sums its members' statistics, and forwards selection
 * ordering and state updates down the tree. A state update stops at the group when the identifier
 * is the group's own; otherwise it is passed to every member.
 */
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Tools;
using BrimeTor.TestsRunnerUI.Services;
using System.Collections.ObjectModel;

namespace BrimeTor.TestsRunnerUI.TreeOverview.Items
{
    public class GroupTreeItemViewModel : TreeItemBaseViewModel
    {
        /// <summary>
        /// Set only by SetState with the group's own identifier; unlike the assembly state, it is
        /// not derived from the members.
        /// </summary>
        public TestElementStatus GroupState { get; private set; }


        public GroupTreeItemViewModel() : base()
        {

        }

        public GroupTreeItemViewModel(TreeItemBaseViewModel parent) : base(parent)
        {
            this.Members = new ObservableCollection<TreeItemBaseViewModel>();
        }

        public override TestsResultsTreeItemStatistics TestsResultsTreeItemStatistics
        {
            get
            {
                TestsResultsTreeItemStatistics testStatistics = new TestsResultsTreeItemStatistics();
                foreach (var member in Members)
                {
                    testStatistics.Add(member.TestsResultsTreeItemStatistics);
                }
                return testStatistics;
            }
        }

        public override TestElementStatus State => this.GroupState;


        public void AddMember(TreeItemBaseViewModel member)
        {
            Members.Add(member);
        }

        public override void SetIndexOrder()
        {
            if (IsSelected.HasValue && IsSelected.Value)
            {
                // The group takes its index before visiting its members, so a checked group draws
                // its index ahead of any of its checked members.
                this.Identifier.SetOrder(ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex());
            }
            else
            {
                this.Identifier.SetOrder(0);
            }

            // Members stays null only when the parameterless constructor was used.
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
            // A match ends here: the members are not updated when the group itself is the target.
            if (this.Identifier.Equals(testId))
            {
                this.GroupState = newState;
                OnPropertyChanged(nameof(GroupState));
                OnPropertyChanged(nameof(State));
            }
            else
            {
                foreach (var member in Members)
                {
                    member.SetState(testId, newState);
                }
            }
        }
    }
}
