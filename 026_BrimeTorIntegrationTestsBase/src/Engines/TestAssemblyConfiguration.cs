/*
 * Holds one assembly entry read from configuration: its suite type, its path, and either plain
 * test names (C# and C++) or Python test data, plus the tree node kept only for C++ entries.
 */
namespace BrimeTor.IntegrationTests.Base.Engines
{
    using BrimeTor.IntegrationTests.Base.Configuration.Tree;
    using System.Collections.Generic;
    using BrimeTor.IntegrationTests.Base.Tools;
    using BrimeTor.IntegrationTests.Base.Enums;

    internal class TestAssemblyConfiguration
    {
        public TestSuiteType TestSuiteType { get; set; }

        public string Path { get; set; }

        public List<string> TestElements { get; set; }

        public List<PythonTestData> PythonTestElements { get; set; }

        public TestAssemblyNode TestAssemblyNode { get; set; }
    }
}
