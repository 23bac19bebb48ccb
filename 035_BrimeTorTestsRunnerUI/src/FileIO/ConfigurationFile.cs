/*
 * Turns a parsed test configuration into a tree of view models (assembly, nested groups, tests)
 * and writes that tree, or just its selected part, back out as XML. GetTestOverview parses the
 * file, keeps the parsed TestConfiguration in a field and lazily yields one assembly item per
 * assembly node. SaveTestOverview walks the tree recursively, writing either plain TestElement
 * entries or Python entries with package, module, class and method attributes. The plain layout
 * reads testConfiguration, so GetTestOverview must have been called first. Selection has three
 * values; the save code writes true items, skips false ones and, for null, skips the item itself
 * but visits its members.
 */
using BrimeTor.IntegrationTests.Base.Configuration;
using BrimeTor.IntegrationTests.Base.Configuration.Tree;
using BrimeTor.TestsRunnerUI.Base.Enums;
using BrimeTor.TestsRunnerUI.TreeOverview;
using BrimeTor.TestsRunnerUI.TreeOverview.Items;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BrimeTor.TestsRunnerUI.FileIO
{
    public class ConfigurationFile
    {
        private readonly string pathConfigurationFile;
        /// <summary>
        /// Directory of the configuration file's full path; assembly names in the saved XML are
        /// combined with it.
        /// </summary>
        private readonly string workingDirectory;

        /// <summary>
        /// Set by GetTestOverview and read when saving in the plain layout.
        /// </summary>
        private TestConfiguration testConfiguration;

        public ConfigurationFile(string pathConfigurationFile)
        {
            this.pathConfigurationFile = pathConfigurationFile;

            // GetFullPath comes first, so a bare file name still yields a directory (the current
            // one) instead of an empty string.
            this.workingDirectory = Path.GetDirectoryName(Path.GetFullPath(pathConfigurationFile));
        }

        public IEnumerable<AssemblyTreeItemViewModel> GetTestOverview()
        {
            testConfiguration = new TestConfiguration(pathConfigurationFile);
            TestTree testTree = testConfiguration.Parse();

            return BuildTestOverviewHierarchyFromTree(testTree);
        }

        /// <summary>
        /// The iterator builds assembly items only as the result is enumerated; enumerating it
        /// twice creates two separate sets of view models.
        /// </summary>
        private IEnumerable<AssemblyTreeItemViewModel> BuildTestOverviewHierarchyFromTree(TestTree testTree)
        {
            foreach (TestAssemblyNode assemblyNode in testTree)
            {
                yield return CreateAssemblyTreeNode(assemblyNode);
            }
        }

        public void SaveTestOverview(ObservableCollection<AssemblyTreeItemViewModel> testOverview, bool onlySelectedItems,
            string pathFile, bool usePythonTestSerialization)
        {
            //Create an XML document that stores all of the selected tests from the testOverview
            XDocument document = FlushSelectedTestOverviewHierarchyToXml(testOverview, onlySelectedItems, usePythonTestSerialization);
            // Overwrites any existing file at pathFile.
            document.Save(pathFile);
        }

        private void AddAssemblyXmlNode(AssemblyTreeItemViewModel assemblyTreeNode, XElement parentXmlNode, bool onlySelectedItems)
        {
            XElement assemblyXmlNode = new XElement("TestAssembly");
            // Path.Combine appends the assembly name to the working directory, e.g. A.dll becomes
            // <workingDirectory>\A.dll; a rooted name is returned unchanged.
            string assemblyPath = Path.Combine(this.workingDirectory, assemblyTreeNode.Identifier.TestElementClassName);
            assemblyXmlNode.SetAttributeValue("Path", assemblyPath);

            // Members are written when not filtering or when the assembly is selected or null; an
            // unselected assembly still gets an empty TestAssembly element.
            if (!onlySelectedItems || (assemblyTreeNode.IsSelected == null || assemblyTreeNode.IsSelected == true))
            {
                foreach (TreeItemBaseViewModel treeNode in assemblyTreeNode.Members)
                {
                    if (treeNode is GroupTreeItemViewModel)
                    {
                        AddGroupXmlNode((GroupTreeItemViewModel)treeNode, assemblyXmlNode, onlySelectedItems);
                    }
                    else if (treeNode is TestTreeItemViewModel)
                    {
                        AddTestXmlNode((TestTreeItemViewModel)treeNode, assemblyXmlNode, onlySelectedItems);
                    }
                }
            }

            parentXmlNode.Add(assemblyXmlNode);
        }

        private void AddGroupXmlNode(GroupTreeItemViewModel groupTreeNode, XElement parentXmlNode, bool onlySelectedItems)
        {
            // Without filtering, or for a fully selected group, the group is written as one
            // TestElement.
            if (!onlySelectedItems || groupTreeNode.IsSelected != null && groupTreeNode.IsSelected == true)
            {
                XElement groupXmlNode = new XElement("TestElement");
                groupXmlNode.SetAttributeValue("Name", groupTreeNode.Identifier.TestElementClassName);

                // Member entries go inside the group element only for C++ configurations whose
                // group has subgroups; otherwise the group's name alone stands for all its tests.
                if (this.testConfiguration.IsCppTestConfiguration && groupTreeNode.Members.Any(node => node is GroupTreeItemViewModel))
                {
                    foreach (TreeItemBaseViewModel node in groupTreeNode.Members)
                    {
                        if (node is GroupTreeItemViewModel)
                        {
                            AddGroupXmlNode((GroupTreeItemViewModel)node, groupXmlNode, onlySelectedItems);
                        }
                        else if (node is TestTreeItemViewModel)
                        {
                            AddTestXmlNode((TestTreeItemViewModel)node, groupXmlNode, onlySelectedItems);
                        }
                    }
                }

                parentXmlNode.Add(groupXmlNode);
            }
            else if (groupTreeNode.IsSelected == null)
            {
                foreach (TreeItemBaseViewModel node in groupTreeNode.Members)
                {
                    if (node is GroupTreeItemViewModel)
                    {
                        AddGroupXmlNode((GroupTreeItemViewModel)node, parentXmlNode, onlySelectedItems);
                    }
                    else if (node is TestTreeItemViewModel)
                    {
                        AddTestXmlNode((TestTreeItemViewModel)node, parentXmlNode, onlySelectedItems);
                    }
                }
            }
        }

        private void AddTestXmlNode(TestTreeItemViewModel testTreeNode, XElement parentXmlNode, bool onlySelectedItems)
        {
            // Writes only the test's name; selection is checked again here because null-selected
            // groups pass every member down.
            if (!onlySelectedItems || (testTreeNode.IsSelected != null && testTreeNode.IsSelected == true))
            {
                XElement testXmlNode = new XElement("TestElement");
                testXmlNode.SetAttributeValue("Name", testTreeNode.Identifier.TestElementClassName);
                parentXmlNode.Add(testXmlNode);
            }
        }

        private AssemblyTreeItemViewModel CreateAssemblyTreeNode(TestAssemblyNode node)
        {
            // The assembly item has no parent, and every identifier built in this file has id 0,
            // unlike identifiers parsed from runner output.
            AssemblyTreeItemViewModel assemblyTreeNode = new AssemblyTreeItemViewModel(null)
            {
                Identifier = new TestElementIdentifier(node.Name, 0, TestElementType.Assembly, false)
            };

            foreach (ITestTreeNode treeNode in node)
            {
                // IsGroupNode decides the item type: groups recurse through CreateGroupTreeNode,
                // other nodes become test leaves.
                if (treeNode.IsGroupNode())
                {
                    assemblyTreeNode.Members.Add(CreateGroupTreeNode(assemblyTreeNode, treeNode));
                }
                else
                {
                    assemblyTreeNode.Members.Add(CreateTestTreeNode(assemblyTreeNode, treeNode));
                }
            }

            // The assembly is marked selected only after all its members have been added.
            assemblyTreeNode.IsSelected = true;
            return assemblyTreeNode;
        }

        private GroupTreeItemViewModel CreateGroupTreeNode(TreeItemBaseViewModel parentNode, ITestTreeNode node)
        {
            TreeItemBaseViewModel assemblyNodeParent = FindRootAssemblyNode(parentNode);
            GroupTreeItemViewModel groupTreeNode = new GroupTreeItemViewModel(parentNode)
            {
                Identifier = new TestElementIdentifier(node.Name, 0, TestElementType.Group, false)
            };

            foreach (ITestTreeNode treeNode in node)
            {
                if (treeNode.IsGroupNode())
                {
                    // Recursion mirrors the configuration tree's nesting to any depth, with each
                    // child's parent set to this group.
                    groupTreeNode.Members.Add(CreateGroupTreeNode(groupTreeNode, treeNode));
                }
                else
                {
                    groupTreeNode.Members.Add(CreateTestTreeNode(groupTreeNode, treeNode));
                }
            }

            return groupTreeNode;
        }

        private TestTreeItemViewModel CreateTestTreeNode(TreeItemBaseViewModel parentNode, ITestTreeNode node)
        {
            return new TestTreeItemViewModel(parentNode)
            {
                Identifier = new TestElementIdentifier(node.Name, 0, TestElementType.Test, false)
            };
        }

        /// <summary>
        /// Follows ParentTreeItem upward until it reaches an assembly item; starting at a test
        /// under group B under group A under an assembly, it takes three steps. A chain that ends
        /// without an assembly reaches a null node and throws.
        /// </summary>
        private TreeItemBaseViewModel FindRootAssemblyNode(TreeItemBaseViewModel node)
        {
            if (node is AssemblyTreeItemViewModel)
            {
                return node;
            }

            return FindRootAssemblyNode(node.ParentTreeItem);
        }

        private XDocument FlushSelectedTestOverviewHierarchyToXml(ObservableCollection<AssemblyTreeItemViewModel> testOverview, bool onlySelected,
            bool usePythonTestSerialization)
        {
            //Create new xml document and element
            XDocument document = new XDocument();
            // All assemblies go under one TestAssemblies root, one child per assembly in
            // collection order, in the layout the flag picks.
            XElement root = new XElement("TestAssemblies");

            //Read tree
            foreach (AssemblyTreeItemViewModel assemblyTreeNode in testOverview)
            {
                if (usePythonTestSerialization)
                {
                    AddPythonSuiteXmlNode(assemblyTreeNode, root, onlySelected);
                }
                else
                {
                    AddAssemblyXmlNode(assemblyTreeNode, root, onlySelected);
                }
            }

            document.AddFirst(root);
            return document;
        }

        private void AddPythonSuiteXmlNode(AssemblyTreeItemViewModel assemblyTreeNode, XElement parentXmlNode, bool onlySelectedItems)
        {
            XElement assemblyXmlNode = new XElement("TestAssembly");
            string assemblyPath = Path.Combine(this.workingDirectory, assemblyTreeNode.Identifier.TestElementClassName);
            assemblyXmlNode.SetAttributeValue("Path", assemblyPath);

            if (!onlySelectedItems || (assemblyTreeNode.IsSelected == null || assemblyTreeNode.IsSelected == true))
            {
                foreach (TreeItemBaseViewModel treeNode in assemblyTreeNode.Members)
                {
                    if (treeNode is GroupTreeItemViewModel)
                    {
                        // A top-level group's own name becomes its starting RelativeLocation.
                        AddPythonTestGroupXmlNode((GroupTreeItemViewModel)treeNode, assemblyXmlNode, onlySelectedItems, treeNode.Identifier.TestElementClassName);
                    }
                    else if (treeNode is TestTreeItemViewModel)
                    {
                        // Tests directly under an assembly get an empty RelativeLocation.
                        AddPythonTestXmlNode((TestTreeItemViewModel)treeNode, assemblyXmlNode, onlySelectedItems, string.Empty, treeNode.Identifier);
                    }
                }
            }

            parentXmlNode.Add(assemblyXmlNode);
        }

        private void AddPythonTestGroupXmlNode(GroupTreeItemViewModel groupTreeNode, XElement parentXmlNode, bool onlySelectedItems,
            string testPath)
        {
            // A fully selected group, or any group when not filtering, is written as one element
            // whose RelativeLocation ends with its own name; its members are not listed.
            if (!onlySelectedItems || groupTreeNode.IsSelected != null && groupTreeNode.IsSelected == true)
            {
                XElement groupXmlNode = new XElement("TestElement");
                groupXmlNode.SetAttributeValue("Name", groupTreeNode.Identifier.TestElementClassName);
                groupXmlNode.SetAttributeValue("RelativeLocation", testPath);

                parentXmlNode.Add(groupXmlNode);
            }
            else if (groupTreeNode.IsSelected == null)
            {
                foreach (TreeItemBaseViewModel node in groupTreeNode.Members)
                {
                    if (node is GroupTreeItemViewModel)
                    {
                        // Nested paths join names with a backslash. Example: null-selected group a
                        // holding null-selected group b holding test t: b is visited with path
                        // a\b, and t is written with RelativeLocation a\b.
                        AddPythonTestGroupXmlNode(
                            (GroupTreeItemViewModel)node,
                            parentXmlNode,
                            onlySelectedItems,
                            testPath + "\\" + node.Identifier.TestElementClassName);
                    }
                    else if (node is TestTreeItemViewModel)
                    {
                        // Tests take the enclosing group's path, not a path that includes their
                        // own name.
                        AddPythonTestXmlNode((TestTreeItemViewModel)node,
                            parentXmlNode,
                            onlySelectedItems, testPath, node.Identifier);
                    }
                }
            }
        }

        private void AddPythonTestXmlNode(TestTreeItemViewModel testTreeNode, XElement parentXmlNode, bool onlySelectedItems, string testPath,
            TestElementIdentifier pythonInfo)
        {
            if (!onlySelectedItems || (testTreeNode.IsSelected != null && testTreeNode.IsSelected == true))
            {
                XElement testXmlNode = new XElement("TestElement");
                testXmlNode.SetAttributeValue("RelativeLocation", testPath);
                // Package, module, class and method come from the test's identifier; the method
                // name doubles as Name.
                testXmlNode.SetAttributeValue("PackageName", pythonInfo.TestPackage);
                testXmlNode.SetAttributeValue("ModuleName", pythonInfo.TestModule);
                testXmlNode.SetAttributeValue("ClassName", pythonInfo.TestClass);
                testXmlNode.SetAttributeValue("MethodName", pythonInfo.TestMethod);
                testXmlNode.SetAttributeValue("Name", pythonInfo.TestMethod);
                parentXmlNode.Add(testXmlNode);
            }
        }
    }
}
