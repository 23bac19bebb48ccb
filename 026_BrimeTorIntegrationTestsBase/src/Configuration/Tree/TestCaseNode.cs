/*
 * Leaf node for one test case. It holds string attributes and its latest reported status, and
 * passes each result on to its parent group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.IntegrationTests.Base.Model;

namespace BrimeTor.IntegrationTests.Base.Configuration.Tree
{

    public sealed class TestCaseNode : ITestTreeNode
    {

        public TestCaseNode(string name)
        {
            Name = name ?? throw new ArgumentException("Cannot create node with null name.");
            Attributes = new Dictionary<string, string>();
            Selected = false;
        }

        public string Name { get; }
        public bool Selected { get; set; }
        public int SequenceNumber { get; set; }
        public Dictionary<string, string> Attributes { get; set; }
        public TestGroupNode Parent { get; set; }
        public bool IsGroupNode()
        {
            return false;
        }
        bool ITestTreeNode.HasChildren => false;

        public TestElementStatus TestResult { get; set; }

        /// <summary>
        /// Returns null, not an empty sequence, although enumerating the node yields nothing; check
        /// IsGroupNode or HasChildren first.
        /// </summary>
        public IEnumerable<ITestTreeNode> GetChildren()
        {
            return null;
        }


        /// <summary>
        /// A leaf has no children, so postOrder makes no difference and the action runs exactly
        /// once.
        /// </summary>
        public void Traverse(Action<ITestTreeNode> visitAction, bool postOrder = false)
        {
            visitAction(this);
        }

        public string Attribute(string name)
        {
            if (!Attributes.TryGetValue(name, out string value))
            {
                return null;
            }

            return value;
        }

        public void AddTestResult(TestElementStatus status)
        {
            // Only the latest status is kept here, while each ancestor group adds the status to
            // its statistics.
            TestResult = status;
            Parent?.AddTestResult(status);
        }

        public IEnumerator<ITestTreeNode> GetEnumerator()
        {
            yield break;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

}
