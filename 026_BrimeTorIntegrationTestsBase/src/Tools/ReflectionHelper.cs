using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BrimeTor.IntegrationTests.Base.Engines;
using BrimeTor.IntegrationTests.Base.Exceptions;
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Tests;

namespace BrimeTor.IntegrationTests.Base.Tools
{
    /// <summary>
    /// Finds tests and test groups of a C# suite by their type name.
    /// </summary>
    public static class ReflectionHelper
    {
        public static void AssertUnambiguousTestElementsInAssembly(Assembly assembly)
        {
            var ambiguousName = GetTestElementTypes(assembly).GroupBy(type => type.Name).FirstOrDefault(types => types.Count() > 1);
            if (ambiguousName != null)
            {
                throw new TestAssemblyProcessingException($"Test element name {ambiguousName.Key} is ambiguous in {assembly.GetName().Name}.");
            }
        }

        /// <summary>
        /// Wraps a new instance of the named type: a group in a TestGroupExecution, a test in a
        /// TestExecution.
        /// </summary>
        public static ITestElementExecution CreateTestElement(RunOptions options, Assembly assembly, string testElementName)
        {
            var type = GetTestElementTypes(assembly).FirstOrDefault(testElementType => testElementType.Name == testElementName);
            if (type == null)
            {
                throw new TestAssemblyProcessingException($"Test element {testElementName} not found in {assembly.GetName().Name}.");
            }

            var instance = Activator.CreateInstance(type);
            if (instance is ITestGroup testGroup)
            {
                return new TestGroupExecution(options, testGroup);
            }

            return new TestExecution(options, (ITest)instance);
        }

        private static IEnumerable<Type> GetTestElementTypes(Assembly assembly)
        {
            return assembly.GetTypes().Where(type => !type.IsAbstract && (typeof(ITest).IsAssignableFrom(type) || typeof(ITestGroup).IsAssignableFrom(type)));
        }
    }
}
