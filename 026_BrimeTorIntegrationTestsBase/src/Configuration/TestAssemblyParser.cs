using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

using BrimeTor.IntegrationTests.Base.Configuration.Tree;
using BrimeTor.IntegrationTests.Base.Tests;

namespace BrimeTor.IntegrationTests.Base.Configuration;

/// <summary>
/// This class is responsible for parsing given assembly to the internal tree structure.
/// </summary>
public static class TestAssemblyParser
{
    /// <summary>
    /// Parses an assembly.
    /// </summary>
    /// <param name="assemblyFileName">An assembly file name.</param>
    public static TestAssemblyNode Parse(string assemblyFileName)
    {
        #pragma warning disable CS8604, CA1416, S1168

        // The folder comes from the full path of the same name, so joining it with the bare file
        // name gives that full path.
        var folderPath = Path.GetDirectoryName(Path.GetFullPath(assemblyFileName)) ?? string.Empty;
        var assemblyPath = Path.Combine(folderPath, Path.GetFileName(assemblyFileName));

        var assembly = LoadAssembly(assemblyPath);

        var testAssemblyNode = new TestAssemblyNode(assemblyFileName);

        // Every type deriving from TestGroupBase is scanned, including abstract ones; types
        // without a definition method are skipped.
        var groupTypes = assembly.GetTypes().Where(type => typeof(TestGroupBase).IsAssignableFrom(type));
        foreach (var groupType in groupTypes)
        {
            var methods = groupType.GetMethods();
            if (!methods.Any())
            {
                continue;
            }

            // Only the first public method carrying TestGroupDefinitionAttribute is used; it is
            // invoked with no instance, so it must be static and return a List of Type.
            var definitionMethod = methods.FirstOrDefault(method => method.IsDefined(typeof(TestGroupDefinitionAttribute), false));
            if (definitionMethod == null)
            {
                continue;
            }

            var testsAndGroups = (List<Type>) definitionMethod.Invoke(null, null);

            var testGroupNode = testAssemblyNode.GetGroupNode(groupType.Name);

            foreach (var testOrGroup in testsAndGroups)
            {
                if (typeof(TestGroupBase).IsAssignableFrom(testOrGroup))
                {
                    // A nested group reuses an existing node of the same name when one is found,
                    // so a group listed in several parents shares one node.
                    testGroupNode.Add(testAssemblyNode.TryGetNodeByName(testOrGroup.Name, out var result) ? result : new TestGroupNode(testOrGroup.Name));
                }
                else if (typeof(TestBase).IsAssignableFrom(testOrGroup))
                {
                    // Types that are neither groups nor tests are dropped without notice.
                    testGroupNode.Add(new TestCaseNode(testOrGroup.Name));
                }
            }
        }

        return testAssemblyNode;
    }

    private static Assembly LoadAssembly(string path)
    {
        var assemblyName = AssemblyName.GetAssemblyName(path);
        // Loading by assembly name lets the runtime resolve it through its usual binding rules
        // rather than from this exact path.
        return Assembly.Load(assemblyName);
    }
}
