/*
 * Pairs an assembly name, fixed after construction, with a replaceable list of test elements that
 * starts out empty.
 */
using BrimeTor.IntegrationTests.Base.Engines;
using System.Collections.Generic;

namespace BrimeTor.IntegrationTests.Base.Other
{
    internal class AssemblyTests
    {
        public List<ITestElementExecution> TestsElements { get; set; }
        public string TestAssemblyName { get; private set; }

        public AssemblyTests(string testAssemblyName)
        {
            TestAssemblyName = testAssemblyName;
            TestsElements = new List<ITestElementExecution>();
        }
    }
}
