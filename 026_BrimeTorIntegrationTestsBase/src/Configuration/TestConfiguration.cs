/*
 * Reads an XML configuration file and turns each TestAssembly element into an assembly node of a
 * TestTree. The extension of the Path attribute picks the suite type. For .dll and .exe files the
 * binary is parsed first, and the XML then chooses which of its nodes to keep; for any other path
 * the tree is built from the XML alone. TestSuiteType is overwritten for each assembly, so after
 * Parse it and IsCppTestConfiguration describe the last TestAssembly read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using BrimeTor.IntegrationTests.Base.Configuration.Tree;
using BrimeTor.IntegrationTests.Base.Enums;

namespace BrimeTor.IntegrationTests.Base.Configuration;

/// <summary>
/// This class is responsible for interpreting configuration file.
/// </summary>
public class TestConfiguration
{
    private readonly string pathConfigurationFile;

    /// <summary>
    /// Value determining if test suite is C++ tests.
    /// </summary>
    public bool IsCppTestConfiguration => TestSuiteType == TestSuiteType.Cpp;

    /// <summary>
    /// Type of suite to be tested
    /// </summary>
    public TestSuiteType TestSuiteType { get; private set; }

    /// <summary>
    /// Creates a test configuration.
    /// </summary>
    /// <param name="pathConfigurationFile">A path to the configuration file.</param>
    public TestConfiguration(string pathConfigurationFile)
    {
        this.pathConfigurationFile = pathConfigurationFile;
    }

    /// <summary>
    /// Parses testing configuration.
    /// </summary>
    /// <returns>Parsed testing configuration.</returns>
    /// <exception cref="ArgumentException">Assembly's path can not be null.</exception>
    /// <exception cref="InvalidDataException">Unknown type of test assembly file.</exception>
    public TestTree Parse()
    {
        // The file is only read here, not in the constructor, so a missing or malformed
        // configuration fails when Parse is called.
        var document = XDocument.Load(pathConfigurationFile);

        var testTree = new TestTree();

        foreach (var testAssembly in document.Descendants("TestAssembly"))
        {
            var testDllPath = testAssembly.Attribute("Path")?.Value;
            // A TestAssembly without Path aborts the whole parse, and assemblies already added to
            // testTree are lost with it because the tree is never returned.
            if (testDllPath == null)
            {
                throw new ArgumentException("TestAssembly Path cannot be null.");
            }

            TestSuiteType = DetermineTestSuiteType(testDllPath);

            // The output node starts empty. For C# and C++ the parsed tree only serves as a lookup
            // source, so only tests named in the XML end up under this node.
            var assemblyNode = new TestAssemblyNode(testDllPath);

            switch (TestSuiteType)
            {
                case TestSuiteType.CSharp:
                {
                    var parsed = TestAssemblyParser.Parse(testDllPath);
                    MergeXElementWithAssembly(testAssembly, assemblyNode, parsed);
                    break;
                }
                case TestSuiteType.Cpp:
                {
                    var parsed = TestExecutableParser.Parse(testDllPath);
                    MergeXElementWithAssembly(testAssembly, assemblyNode, parsed);
                    break;
                }
                case TestSuiteType.Python:
                {
                    assemblyNode.AddRange(
                        from testElement
                        in testAssembly.Elements("TestElement")
                        select ParseXElement(testElement));
                    break;
                }
                case TestSuiteType.Unknown:
                default:
                    throw new InvalidDataException("Unsupported TestAssembly file extension.");
            }

            testTree.Add(assemblyNode);
        }

        return testTree;
    }

    /// <summary>
    /// Recurses through TestElement children. One with child elements becomes a new group, which is
    /// filled first and then attached. A childless one is looked up by Name in the parsed assembly,
    /// marked Selected and attached as that same object. For example, G containing T1 yields group
    /// G holding the T1 node taken from the binary. A name the binary lacks throws
    /// ArgumentException.
    /// </summary>
    private void MergeXElementWithAssembly(XElement testGroupElement, TestGroupNode node, TestAssemblyNode assemblyNode)
    {
        foreach (var element in testGroupElement.Elements("TestElement"))
        {
            if (element.HasElements)
            {
                var branch = new TestGroupNode(element.Attribute("Name")?.Value);
                MergeXElementWithAssembly(element, branch, assemblyNode);
                node.Add(branch);
            }
            else
            {
                var nodeName = element.Attribute("Name")?.Value;
                if (assemblyNode.TryGetNodeByName(nodeName, out var leaf))
                {
                    leaf.Selected = true;
                    node.Add(leaf);
                }
                else
                {
                    throw new ArgumentException($"TestElement \"{nodeName}\" not found in Assembly.");
                }
            }
        }
    }

    /// <summary>
    /// The checks run in order and ignore case. "Suite.DLL" gives CSharp, "runner.exe" gives Cpp,
    /// and any other name, even one without an extension, gives Python, so Unknown is never
    /// returned here.
    /// </summary>
    public static TestSuiteType DetermineTestSuiteType(string assemblyFileName)
    {
        if (assemblyFileName.EndsWith(".dll", StringComparison.OrdinalIgnoreCase))
        {
            return TestSuiteType.CSharp;
        }

        if (assemblyFileName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
        {
            return TestSuiteType.Cpp;
        }

        return TestSuiteType.Python;
    }

    /// <summary>
    /// HasElements counts any child element, but only TestElement children are recursed into. An
    /// element whose children are all of other kinds therefore becomes an empty group.
    /// </summary>
    private ITestTreeNode ParseXElement(XElement element)
    {
        if (!element.HasElements)
        {
            return new TestCaseNode(element.Attribute("Name")?.Value)
            {
                Attributes = ParseAttributes(element)
            };
        }

        var groupNode = new TestGroupNode(element.Attribute("Name")?.Value)
        {
                Attributes = ParseAttributes(element)
        };
        foreach (var childElement in element.Elements("TestElement"))
        {
            groupNode.Add(ParseXElement(childElement));
        }

        return groupNode;
    }

    /// <summary>
    /// Keys use local names only. Two attributes from different namespaces with the same local name
    /// make ToDictionary throw.
    /// </summary>
    private Dictionary<string, string> ParseAttributes(XElement element)
    {
        return element
               .Attributes()
               .Where(attr => attr.Name != "Name")
               .Select(attr => new KeyValuePair<string, string>(attr.Name.LocalName, attr.Value))
               .ToDictionary(pair => pair.Key, pair => pair.Value);
    }
}
