/*
 * Root of one assembly's test tree. It keeps a name index of the nodes below it and works out
 * selection, sequence numbers and the overall result. Nodes added under an attached group reach
 * this root through Index, which records each node of the added subtree by Name. With duplicate
 * names, only the last one indexed can be found.
 */
using System.Collections.Generic;
using System.Linq;
using BrimeTor.IntegrationTests.Base.Model;

namespace BrimeTor.IntegrationTests.Base.Configuration.Tree
{

    public class TestAssemblyNode : TestGroupNode
    {

        private readonly Dictionary<string, ITestTreeNode> testElementsIndex;


        public TestAssemblyNode(string name) : base(name)
        {
            testElementsIndex = new Dictionary<string, ITestTreeNode>();
        }

        public bool TryGetNodeByName(string name, out ITestTreeNode node)
        {
            if (name != null && testElementsIndex.TryGetValue(name, out ITestTreeNode treeNode))
            {
                node = treeNode;
                return true;
            }

            node = null;
            return false;
        }

        protected override void Index(ITestTreeNode node)
        {
            // Traverse visits the added node and all its descendants, so one call indexes a whole
            // subtree; the root itself is not added.
            node.Traverse(treeNode => { testElementsIndex[treeNode.Name] = treeNode; });
        }

        public TestGroupNode GetGroupNode(string groupNodeName)
        {
            if (TryGetNodeByName(groupNodeName, out ITestTreeNode existingNode))
            {
                // If the name belongs to a test case, this cast throws InvalidCastException.
                return (TestGroupNode) existingNode;
            }

            // A null name also reaches this point, where the TestGroupNode constructor throws
            // ArgumentException.
            return CreateGroupNode(groupNodeName);
        }

        private TestGroupNode CreateGroupNode(string groupNodeName)
        {
            // Parent is set directly and the group is indexed before it joins Children, without
            // going through Add.
            var groupNode = new TestGroupNode(groupNodeName) { Parent = this };
            Index(groupNode);
            Children.Add(groupNode);

            return groupNode;
        }

        public void AssignTestSequenceNumbers(int initialSequenceNumber = 1)
        {
            // Post-order pass, children before parents. A non-root group whose children are all
            // selected becomes selected; an empty group does too, since All is true on no
            // elements. A node whose parent is already selected when the node is visited also
            // becomes selected.
            Traverse(node =>
            {
                if (node.Parent != null && node.IsGroupNode())
                {
                    if (node.GetChildren().All(child => child.Selected))
                    {
                        node.Selected = true;
                    }
                }

                if (node.Parent != null)
                {
                    if (node.Parent.Selected)
                    {
                        node.Selected = true;
                    }
                }
            }, true);

            int index = initialSequenceNumber;
            // Pre-order numbering of selected nodes: starting from 1, a selected group with
            // selected cases A and B gets 1, then A 2 and B 3.
            Traverse(node =>
            {
                if (node.Selected)
                {
                    node.SequenceNumber = index++;
                }
            });
        }

        public TestElementStatus TestResult
        {
            get
            {
                // Failed 0 with succeeded 3 gives Passed, and any failure gives Failed. When
                // nothing passed or failed, the skipped count and then the not-eligible count
                // decide.
                if (TestStatistics.TestsFailed == 0 && TestStatistics.TestsSucceeded > 0)
                {
                    return TestElementStatus.Passed;
                }
                else if (TestStatistics.TestsFailed > 0)
                {
                    return TestElementStatus.Failed;
                }
                else if (TestStatistics.TestsSkipped > 0)
                {
                    return TestElementStatus.Skipped;
                }
                else if (TestStatistics.TestsNotEligible > 0)
                {
                    return TestElementStatus.NotEligible;
                }
                return TestElementStatus.Unknown;
            }
        }
    }
}
