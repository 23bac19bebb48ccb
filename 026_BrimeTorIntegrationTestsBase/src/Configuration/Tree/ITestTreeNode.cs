/*
 * Common contract for group and case nodes of the test tree: name, selection, sequence number,
 * parent link, children, traversal, attribute lookup and passing results upward.
 */
using System;
using System.Collections.Generic;
using BrimeTor.IntegrationTests.Base.Model;

namespace BrimeTor.IntegrationTests.Base.Configuration.Tree
{
    public interface ITestTreeNode : IEnumerable<ITestTreeNode>
    {
        string Name { get; }
        bool Selected { get; set; }
        int SequenceNumber { get; set; }
        TestGroupNode Parent { get; set; }
        bool HasChildren { get; }
        bool IsGroupNode();
        IEnumerable<ITestTreeNode> GetChildren();
        void Traverse(Action<ITestTreeNode> visitAction, bool postOrder = false);
        string Attribute(string name);
        void AddTestResult(TestElementStatus status);
    }
}
