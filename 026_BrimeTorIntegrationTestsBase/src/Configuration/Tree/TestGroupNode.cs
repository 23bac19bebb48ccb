/*
 * Inner node of the test tree holding ordered children, attributes and result statistics. Add
 * links a child here and passes it up through Index toward the root, where TestAssemblyNode
 * records names. AddTestResult likewise climbs the Parent chain, so every ancestor counts each
 * reported result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Other;

namespace BrimeTor.IntegrationTests.Base.Configuration.Tree
{

    public class TestGroupNode : ITestTreeNode
    {

        /// <summary>
        /// Kept in insertion order, which Traverse, and therefore sequence numbering, follows.
        /// </summary>
        protected readonly List<ITestTreeNode> Children;

        public TestGroupNode(string name)
        {
            Name = name ?? throw new ArgumentException("Cannot create node with null name.");
            Children = new List<ITestTreeNode>();
            Attributes = new Dictionary<string, string>();
            Selected = false;
            TestStatistics = new TestsStatistics();
        }

        public string Name { get; }
        public bool Selected { get; set; }
        public int SequenceNumber { get; set; }
        public Dictionary<string, string> Attributes { get; set; }
        public TestGroupNode Parent { get; set; }
        public bool IsGroupNode()
        {
            return true;
        }
        public bool HasChildren { get { return Children.Count > 0; } }
        public TestsStatistics TestStatistics { get; set; }

        public IEnumerable<ITestTreeNode> GetChildren()
        {
            return Children;
        }


        /// <summary>
        /// Pre-order visits this node before its children, post-order after them; each child walks
        /// its own subtree with the same setting.
        /// </summary>
        public virtual void Traverse(Action<ITestTreeNode> visitAction, bool postOrder = false)
        {
            if (!postOrder)
            {
                visitAction(this);
            }

            foreach (var child in Children)
            {
                child.Traverse(visitAction, postOrder);
            }

            if (postOrder)
            {
                visitAction(this);
            }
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
            TestStatistics.AddTestResult(status);
            Parent?.AddTestResult(status);
        }


        /// <summary>
        /// Indexing reaches a TestAssemblyNode only if this group is already attached under one.
        /// Otherwise forwarding stops at a null Parent, and the new node is indexed later, when its
        /// group is added to the root.
        /// </summary>
        public virtual void Add(ITestTreeNode node)
        {
            Children.Add(node);
            node.Parent = this;
            Index(node);
        }

        protected virtual void Index(ITestTreeNode node)
        {
            // The base class records nothing and only forwards to the parent, so the root's
            // override does the indexing.
            Parent?.Index(node);
        }

        public void AddRange(IEnumerable<ITestTreeNode> nodeList)
        {
            foreach (var child in nodeList)
            {
                Add(child);
            }
        }

        public IEnumerator<ITestTreeNode> GetEnumerator()
        {
            return Children.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

}
