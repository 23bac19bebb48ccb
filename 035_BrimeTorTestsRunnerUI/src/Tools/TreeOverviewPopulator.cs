/*
 * Builds tree view models that mirror a folder of Python tests. The given folder becomes one
 * assembly node. Beneath each node come the tests FolderSurveyer finds in that folder, followed by
 * one group node per subfolder, filled recursively depth first. The public method returns an
 * iterator, so the folder walk happens only when the sequence is enumerated, and each enumeration
 * repeats it and produces a new tree.
 */
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Tools;
using BrimeTor.TestsRunnerUI.TreeOverview;
using BrimeTor.TestsRunnerUI.TreeOverview.Items;
using System.Collections.Generic;
using System.IO;

namespace BrimeTor.TestsRunnerUI.Tools
{
    internal class TreeOverviewPopulator
    {
        public IEnumerable<AssemblyTreeItemViewModel> GetTestOverviewFromPythonDirectory(string directoryPath)
        {
            return BuildTestOverviewHierarchyFromDirectory(directoryPath);
        }

        private IEnumerable<AssemblyTreeItemViewModel> BuildTestOverviewHierarchyFromDirectory(string directoryPath)
        {
            DirectoryInfo directory = new DirectoryInfo(directoryPath);
            // The root uses the folder's full path as its identifier, while subfolder groups use
            // only their own name.
            var parentGroup = new AssemblyTreeItemViewModel(null)
            {
                Identifier = new TestElementIdentifier(directory.FullName, 0, Base.Enums.TestElementType.Assembly, false),
            };

            GetTreeBranch(directory, parentGroup);

            yield return parentGroup;
        }

        private void GetTreeBranch(DirectoryInfo parentDirectory, TreeItemBaseViewModel parent)
        {
            // Each folder is surveyed with a fresh, default RunOptions.
            var runOptions = new RunOptions();
            FolderSurveyer surveyor = new FolderSurveyer(parentDirectory);

            foreach (PythonTestInfo pythonTestInfo in surveyor.GetPythonTestsFromFolder(runOptions))
            {
                parent.Members.Add(CreateTestTreeNode(parent, pythonTestInfo));
            }

            List<DirectoryInfo> subdirectories = surveyor.GetSubfolders(runOptions);
            foreach (DirectoryInfo subdirectory in subdirectories)
            {
                var group = new GroupTreeItemViewModel(parent)
                {
                    Identifier = new TestElementIdentifier(subdirectory.Name, 0, Base.Enums.TestElementType.Group, false),
                };
                parent.Members.Add(group);
                // Recursion depth follows folder depth, and each group is added to its parent
                // before its own contents are filled.
                GetTreeBranch(subdirectory, group);
            }
        }

        private TestTreeItemViewModel CreateTestTreeNode(TreeItemBaseViewModel parentNode, PythonTestInfo pythonTestInfo)
        {
            var childNode = new TestTreeItemViewModel(parentNode)
            {
                Identifier = new TestElementIdentifier(0, Base.Enums.TestElementType.Test, pythonTestInfo, true)
            };
            return childNode;
        }
    }
}
