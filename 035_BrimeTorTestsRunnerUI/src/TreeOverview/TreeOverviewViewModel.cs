/*
 * Owns the root assembly nodes of the test tree and applies tree-wide operations to them: building
 * the tree from a configuration file or a Python directory, routing run and state notifications
 * down to the items, selection, filtering, index ordering and saving. Result statistics are summed
 * from the roots on every read, and the view is told to read them again after state changes and
 * clears. The constructor registers the TestIndexProvider that items use when SetIndexOrder runs.
 */
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Tools;
using BrimeTor.TestsRunnerUI.Base.Enums;
using BrimeTor.TestsRunnerUI.FileIO;
using BrimeTor.TestsRunnerUI.Services;
using BrimeTor.TestsRunnerUI.Tools;
using BrimeTor.TestsRunnerUI.TreeOverview.Items;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

namespace BrimeTor.TestsRunnerUI.TreeOverview
{
    public class TreeOverviewViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Neither rebuild method clears this collection; each appends the roots it produces.
        /// </summary>
        public ObservableCollection<AssemblyTreeItemViewModel> Members { get; } = new ObservableCollection<AssemblyTreeItemViewModel>();

        /// <summary>
        /// Replaced by each rebuild and used later by SaveTreeOverviewToConfigurationFile.
        /// </summary>
        private ConfigurationFile configurationFile;
        private int executedTestsCount;


        public TreeOverviewViewModel(string consoleAppConfigurationFileName)
        {
            // A null file name leaves the tree empty, but the index provider is still registered.
            RebuildTree(consoleAppConfigurationFileName);
            StartTestIndexProvider();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int ExecutedTestsCount
        {
            get => executedTestsCount;
            private set
            {
                executedTestsCount = value;
                OnPropertyChanged(nameof(ExecutedTestsCount));
            }
        }

        /// <summary>
        /// Walks the whole tree on every read, so callers get fresh counts but must raise the
        /// notification themselves after changes.
        /// </summary>
        public TestsResultsTreeItemStatistics TestResultsTreeItemStatistics
        {
            get
            {
                var testStatistics = new TestsResultsTreeItemStatistics();
                foreach (var member in Members)
                {
                    testStatistics.Add(member.TestsResultsTreeItemStatistics);
                }
                return testStatistics;
            }
        }

        /// <summary>
        /// ClearHasBeenRun also sets every item back to Unknown, so the result counts fall to zero.
        /// </summary>
        public void ClearTestResults()
        {
            ExecutedTestsCount = 0;
            foreach (var member in Members)
            {
                member.ClearHasBeenRun();
            }
            OnPropertyChanged(nameof(TestResultsTreeItemStatistics));
        }

        public void RebuildTreeFromPythonDirectory(string directoryPath)
        {
            if (directoryPath == null)
            {
                return;
            }

            // The configuration file is built from the directory path so that a later save has a
            // target; the tree itself comes from the populator.
            configurationFile = new ConfigurationFile(directoryPath);

            var treeOverviewPopulator = new TreeOverviewPopulator();
            var treeOverview = treeOverviewPopulator.GetTestOverviewFromPythonDirectory(directoryPath);

            this.AddMembers(treeOverview);
        }

        public void RebuildTree(string configurationFilePath)
        {
            if (configurationFilePath == null)
            {
                return;
            }

            configurationFile = new ConfigurationFile(configurationFilePath);

            var testOverview = configurationFile.GetTestOverview();
            this.AddMembers(testOverview);
        }

        public void RefreshTreeElementHasBeenRun(TestElementIdentifier testElementIdentifier)
        {
            // Only Test-type identifiers advance the progress count; other element types only
            // update run flags. For example, the third finished test of ten selected passes 3 and
            // 10 to TaskbarButton.SetProgressValue.
            if (testElementIdentifier.TestElementType == TestElementType.Test)
            {
                this.ExecutedTestsCount++;
                TaskbarButton.SetProgressValue(ExecutedTestsCount, TestResultsTreeItemStatistics.SelectedTestsCount);
            }

            foreach (var member in Members)
            {
                member.SetHasBeenRun(testElementIdentifier);
            }
        }

        public void RefreshTreeElementState(TestElementIdentifier testElementIdentifier, TestElementStatus newState)
        {
            foreach (var member in Members)
            {
                member.SetState(testElementIdentifier, newState);
                // Raised once per root inside the loop, after that root's subtree has been
                // updated.
                OnPropertyChanged(nameof(TestResultsTreeItemStatistics));
            }
        }

        public void SaveTreeOverviewToConfigurationFile(string pathTempTestConfigurationFile, bool usePythonTestSerialization)
        {
            this.configurationFile.SaveTestOverview(Members, true, pathTempTestConfigurationFile, usePythonTestSerialization);
        }

        /// <summary>
        /// Roots are visited in order and each subtree from the top down, so the indices drawn
        /// follow the tree's display order.
        /// </summary>
        public void SetIndexOrder()
        {
            foreach (var member in Members)
            {
                member.SetIndexOrder();
            }
        }
        public void UnSelectAllTreeItems()
        {
            foreach (var member in Members)
            {
                member.SetIsSelected(false, true, false);
            }
        }

        public void SelectAllTreeItems()
        {
            foreach (var member in Members)
            {
                // The visibility check in SetIsSelected still applies, so items hidden by the
                // filter are not selected here.
                member.SetIsSelected(true, true, false);
            }
        }

        public void CollapseAllInnerGroups()
        {
            foreach (var member in Members)
            {
                // Only groups directly under a root are collapsed; deeper groups keep their
                // expansion.
                foreach (var innerGroup in member.Members)
                {
                    if (innerGroup is GroupTreeItemViewModel)
                    {
                        innerGroup.IsExpanded = false;
                    }
                }
            }
        }

        public void FilterMembers(string filter, bool byTraits = false)
        {
            if (Members.Count < 1)
            {
                return;
            }

            IList<string> traits = null;

            if (byTraits)
            {
                Trace.WriteLine(traits);
                // Commas and spaces both separate traits, so ui, slow gives ui and slow.
                traits = filter.Split(new[] { ",", " " }, System.StringSplitOptions.RemoveEmptyEntries);
            }

            // only one root element
            var member = Members[0];
            // The root itself is never filtered, and its children start with parent visibility
            // false, so each child is judged by its own match or by its descendants.
            foreach (var childMember in member.Members)
            {
                if (byTraits)
                {
                    childMember.FilterTraits(traits);
                }
                else
                {
                    childMember.Filter(filter);
                }
            }
        }

        /// <summary>
        /// Everything up to and including testId is checked, and everything after it is unchecked.
        /// </summary>
        public void SelectAllBeforeTest(TestElementIdentifier testId)
        {
            var selectBefore = true;
            foreach (var member in Members)
            {
                SwitchSelectionAtElement(ref selectBefore, testId, member.Members);
            }
        }

        /// <summary>
        /// Everything before testId is unchecked, and testId and everything after it are checked.
        /// </summary>
        public void SelectAllAfterTest(TestElementIdentifier testId)
        {
            var selectBefore = false;
            foreach (var member in Members)
            {
                SwitchSelectionAtElement(ref selectBefore, testId, member.Members);
            }
        }

        /// <summary>
        /// Walks the tree depth-first, giving each item the current flag, then flipping the flag at
        /// the target and checking the target. With tests A, B, C and target B, before gives A
        /// checked, B checked, C unchecked; after gives A unchecked, B checked, C checked.
        /// </summary>
        private void SwitchSelectionAtElement(ref bool selectBefore, TestElementIdentifier testId, ObservableCollection<TreeItemBaseViewModel> groups)
        {
            foreach (var member in groups)
            {
                member.SetIsSelected(selectBefore, true, true);
                if (member.Members != null)
                {
                    SwitchSelectionAtElement(ref selectBefore, testId, member.Members);
                }
                // Matching uses reference identity, so testId must be the same instance the tree
                // item holds, not an equal copy.
                if (ReferenceEquals(member.Identifier, testId))
                {
                    selectBefore = !selectBefore;
                    member.SetIsSelected(true, true, true);
                }
            }
        }

        private void AddMembers(IEnumerable<AssemblyTreeItemViewModel> members)
        {
            foreach (var member in members)
            {
                Members.Add(member);
            }
        }

        private void StartTestIndexProvider()
        {
            // Items fetch this instance from ServiceLocator in SetIndexOrder.
            ServiceLocator.Current.RegisterInstance(new TestIndexProvider());
        }

        protected void OnPropertyChanged(string prop)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(prop));
        }
    }
}
