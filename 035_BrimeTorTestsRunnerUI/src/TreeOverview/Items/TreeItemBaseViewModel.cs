/*
 * Shared behaviour of every node in the test tree: three-state check boxes that spread down to
 * members and back up to parents, text and trait filtering that passes visibility from parents to
 * children, run-flag handling, and building a dotted Python module path from the chain of parents.
 * Leaves keep Members null, and each recursing method tests for that. Subclasses supply state,
 * statistics, state updates and index ordering.
 */
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.TestsRunnerUI.Base;
using BrimeTor.TestsRunnerUI.Base.Commands;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;

namespace BrimeTor.TestsRunnerUI.TreeOverview.Items
{
    public abstract class TreeItemBaseViewModel : UIViewModel
    {
        public ICommand ShowScreenshotCommand { get; private set; }

        /// <summary>
        /// Null for leaves; branch constructors create the collection.
        /// </summary>
        public ObservableCollection<TreeItemBaseViewModel> Members { get; set; }
        public abstract TestsResultsTreeItemStatistics TestsResultsTreeItemStatistics { get; }
        public TreeItemBaseViewModel ParentTreeItem { get; }

        /// <summary>
        /// Assigning this directly raises no notification; the methods that change it raise one
        /// themselves.
        /// </summary>
        public bool HasBeenRun { get; set; }
        public TestElementIdentifier Identifier { get; set; }
        public abstract TestElementStatus State { get; }


        /// <summary>
        /// Null means the members are mixed, as computed by VerifyCheckState.
        /// </summary>
        protected bool? isSelected = false;
        private bool isExpanded = true;
        private string filterText;
        private IList<string> filterTraits;
        /// <summary>
        /// Set by the parent during filtering. When true, this item is shown even if it fails its
        /// own filters, so a matching group keeps all its descendants visible.
        /// </summary>
        private bool isParentVisible;


        public TreeItemBaseViewModel()
        {

        }

        public TreeItemBaseViewModel(TreeItemBaseViewModel parentItem)
        {
            ParentTreeItem = parentItem;
            ShowScreenshotCommand = new ShowScreenshotCommand();
        }

        public abstract void SetIndexOrder();
        public abstract void SetState(TestElementIdentifier itemIdentifier, TestElementStatus newState);

        public bool? IsSelected
        {
            get { return isSelected; }
            set
            {
                SetIsSelected(value, true, true);
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        /// <summary>
        /// With no active filter everything is visible. Otherwise a leaf is visible if it or an
        /// ancestor matched, and a branch that does not match itself stays visible only while some
        /// descendant does.
        /// </summary>
        public bool VisibleChildOrSelf
        {
            get
            {
                if (string.IsNullOrEmpty(filterText) && (filterTraits == null || !filterTraits.Any()))
                {
                    return true;
                }

                if (Members == null)
                {
                    return VisibleSelf || isParentVisible;
                }

                if (!VisibleSelf && !isParentVisible)
                {
                    return Members.Any(p => p.VisibleChildOrSelf);
                }

                return true;

            }
            set
            {
                // The assigned value is ignored; setting the property only asks bindings to read
                // it again.
                OnPropertyChanged(nameof(VisibleChildOrSelf));
            }
        }

        public bool VisibleSelf => VisibleFilteredText && VisibleFilteredTraits;

        private bool VisibleFilteredText
        {
            get
            {
                if (string.IsNullOrEmpty(filterText))
                {
                    return true;
                }

                return Identifier.TestElementClassName.ToLower().Contains(filterText);
            }
        }

        private bool VisibleFilteredTraits
        {
            get
            {
                if (filterTraits == null || !filterTraits.Any())
                {
                    return true;
                }

                if (Identifier.TestTraits == null)
                {
                    return false;
                }

                // An item passes if it carries at least one of the filter traits; for example,
                // filter ui, slow against test traits slow passes. Null test traits fail whenever
                // a trait filter is active.
                return filterTraits.Any(trait => Identifier.TestTraits.Any(testTraits => testTraits == trait));
            }
        }

        public void ClearHasBeenRun()
        {
            HasBeenRun = false;
            OnPropertyChanged(nameof(HasBeenRun));
            // Resets this item's own state to Unknown. The loop below resets the members.
            SetState(Identifier, TestElementStatus.Unknown);
            if (Members != null)
            {
                foreach (var member in Members)
                {
                    member.ClearHasBeenRun();
                }
            }
        }

        /// <summary>
        /// The recursion stops at the matching item, so its members are not marked.
        /// </summary>
        public virtual void SetHasBeenRun(TestElementIdentifier itemIdentifier)
        {
            if (Identifier.Equals(itemIdentifier))
            {
                this.HasBeenRun = true;
                OnPropertyChanged(nameof(HasBeenRun));
            }
            else
            {
                if (Members != null)
                {
                    foreach (var member in Members)
                    {
                        member.SetHasBeenRun(itemIdentifier);
                    }
                }
            }
        }

        /// <summary>
        /// Each item passes its members VisibleSelf or its own inherited visibility, so once any
        /// ancestor matches, every item below it is treated as visible. The text filter is stored
        /// before VisibleSelf is read.
        /// </summary>
        public void Filter(string filter, bool parentVisibility = false)
        {
            filterText = filter;
            isParentVisible = parentVisibility;

            if (Members != null)
            {
                foreach (var member in Members)
                {
                    member.Filter(filter, VisibleSelf || isParentVisible);
                }
            }

            // Raised after the members are updated, so that VisibleChildOrSelf, which reads the
            // members, sees their new filters.
            OnPropertyChanged(nameof(VisibleChildOrSelf));
            OnPropertyChanged(nameof(VisibleSelf));
        }

        public void FilterTraits(IList<string> traits, bool parentVisibility = false)
        {
            filterTraits = traits;
            isParentVisible = parentVisibility;

            if (Members != null)
            {
                foreach (var member in Members)
                {
                    member.FilterTraits(traits, VisibleSelf || isParentVisible);
                }
            }

            OnPropertyChanged(nameof(VisibleChildOrSelf));
            OnPropertyChanged(nameof(VisibleSelf));
        }

        public void SetIsSelected(bool? value, bool updateChildren, bool updateParent)
        {
            // Checking is refused for items hidden by the filters that have no visible descendant,
            // so select-all under a filter checks only what is shown; unchecking and null are
            // always applied.
            if (value.HasValue && value.Value && !IsVisibleInHierarchy)
            {
                return;
            }

            this.isSelected = value;
            // Members are updated only for a definite value; a null set by VerifyCheckState must
            // keep the members' mixed values.
            if (updateChildren && IsSelected != null) this.UpdateChildren(value);

            // update the parent's value
            if (updateParent && this.ParentTreeItem != null)
            {
                this.ParentTreeItem.VerifyCheckState();
            }

            OnPropertyChanged(nameof(IsSelected));
        }

        /// <summary>
        /// Function used to update the children with the specified value
        /// </summary>
        /// <param name="value">The value</param>
        protected void UpdateChildren(bool? value)
        {
            if (Members == null)
            {
                return;
            }

            foreach (var item in this.Members)
            {
                item.SetIsSelected(value, true, true);
            }
        }

        /// <summary>
        /// Verify the check state of the children to set the value of the actual node
        /// </summary>
        private void VerifyCheckState()
        {
            // Examples: members true, true give true; true, false give null; an empty Members
            // leaves null.
            bool? state = null;
            for (int i = 0; i < Members.Count; ++i)
            {
                bool? current = Members[i].IsSelected;
                if (i == 0)
                {
                    state = current;
                }
                else if (state != current)
                {
                    state = null;
                    break;
                }
            }

            // updateChildren is false so the members keep their values, and updateParent is true
            // so the recalculation climbs to the root.
            this.SetIsSelected(state, false, true);
        }

        private bool IsVisibleInHierarchy
        {
            get
            {
                if (!VisibleSelf && !isParentVisible)
                {
                    return Members?.Any(m => m.IsVisibleInHierarchy) == true;
                }

                return true;
            }
        }

        /// <summary>
        /// Throws NotSupportedException for items that are not Python. Take a test module test_a
        /// under group pkg, whose root's class name is a directory path ending in suite: the loop
        /// gives pkg.test_a and then suite.pkg.test_a.
        /// </summary>
        public string GetPythonModulePath()
        {
            if (!Identifier.TestIsPython)
            {
                throw new System.NotSupportedException();
            }

            var testScriptName = Identifier.TestModule;

            var parentItem = ParentTreeItem;
            while (parentItem != null)
            {
                // Only the root's class name is treated as a path and reduced to its last
                // directory name; other ancestors contribute their class name unchanged.
                var parentItemTypeScriptNameWithoutExtension = parentItem.ParentTreeItem == null ?
                    Path.GetFullPath(parentItem.Identifier.TestElementClassName).TrimEnd(Path.DirectorySeparatorChar).Split(Path.DirectorySeparatorChar).Last()
                    : parentItem.Identifier.TestElementClassName;
                testScriptName = parentItemTypeScriptNameWithoutExtension + "." + testScriptName;
                parentItem = parentItem.ParentTreeItem;
            }
            return testScriptName;
        }
    }
}
