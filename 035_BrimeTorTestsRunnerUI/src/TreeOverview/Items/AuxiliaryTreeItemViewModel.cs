/*
 * A leaf tree item that keeps its own status and selection order but adds nothing to the tree's
 * result statistics.
 */
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Tools;
using BrimeTor.TestsRunnerUI.Services;

namespace BrimeTor.TestsRunnerUI.TreeOverview.Items
{
    public class AuxiliaryTreeItemViewModel : TreeItemBaseViewModel
    {
        public TestElementStatus TestState { get; private set; }

        public AuxiliaryTreeItemViewModel() : base()
        {

        }

        public AuxiliaryTreeItemViewModel(TreeItemBaseViewModel parent) : base(parent)
        {
        }

        /// <summary>
        /// Always an empty set of counts, so auxiliary items count neither as selected nor as
        /// results.
        /// </summary>
        public override TestsResultsTreeItemStatistics TestsResultsTreeItemStatistics => new TestsResultsTreeItemStatistics();

        public override TestElementStatus State => this.TestState;

        public override void SetIndexOrder()
        {
            // A checked item draws the next index from the shared TestIndexProvider; unchecked or
            // indeterminate items get order 0.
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
            // Only an exact identifier match changes the state; this item has no members to
            // forward to.
            if (this.Identifier.Equals(testIdentifier))
            {
                TestState = newState;
                OnPropertyChanged(nameof(TestState));
                OnPropertyChanged(nameof(State));
            }
        }
    }
}
