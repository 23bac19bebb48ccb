/*
 * Holds a run's test assemblies in the order they were added.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BrimeTor.IntegrationTests.Base.Configuration.Tree
{
    public class TestTree : IEnumerable<TestAssemblyNode>
    {

        private readonly List<TestAssemblyNode> testAssemblies = new List<TestAssemblyNode>();

        public void Add(TestAssemblyNode node)
        {
            testAssemblies.Add(node);
        }

        /// <summary>
        /// Visits only the assembly nodes, not their groups or cases; the action can call each
        /// node's Traverse to go deeper.
        /// </summary>
        public void Traverse(Action<ITestTreeNode> visitAction)
        {
            foreach (var node in testAssemblies)
            {
                visitAction(node);
            }
        }

        public IEnumerator<TestAssemblyNode> GetEnumerator()
        {
            return testAssemblies.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

}
