/*
 * Runs a test executable with the -x argument, reads its standard output as XML and builds an
 * assembly node from it. Parse handles the process and an output size limit. ParseXml finds the
 * first TestAssembly element. ParseAssemblyElement turns each top-level TestElement that has
 * children into a group, and each nested TestElement into a case tagged with the group's name.
 */
using BrimeTor.IntegrationTests.Base.Configuration.Tree;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace BrimeTor.IntegrationTests.Base.Configuration
{
    public static class TestExecutableParser
    {

        public static TestAssemblyNode Parse(string assemblyFileName)
        {
            // Standard output is redirected and shell execution is off, which Process needs before
            // StandardOutput can be read; no window is shown.
            Process process = new Process()
            {
                StartInfo =
                {
                    FileName = assemblyFileName,
                    Arguments = "-x",
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    RedirectStandardOutput = true,
                    UseShellExecute = false
                }
            };

            process.Start();
            StringBuilder xmlData = new StringBuilder();
            using (StreamReader standardOutput = process.StandardOutput)
            {
                int maximumOutputSize = 1_024 * 1_024;
                char[] buffer = new char[1024];
                int charsRead;
                int size = 0;
                // The whole output is read before WaitForExit, so the child cannot block on a full
                // pipe. The size check runs after each append, so up to 1,048,576 chars plus one
                // buffer of up to 1,024 more can build up before the process is killed and the
                // call throws.
                while ((charsRead = standardOutput.Read(buffer, 0, buffer.Length)) > 0)
                {
                    xmlData.Append(buffer, 0, charsRead);
                    size += charsRead;
                    if (size > maximumOutputSize)
                    {
                        process.Kill();
                        throw new ApplicationException() { Data = { { "Message", "Output from " + assemblyFileName + " is too large. Giving up." } } };
                    }
                }
            }

            process.WaitForExit();
            if (process.ExitCode != 0)
            {
                throw new ApplicationException() { Data = { { "Message", "Execution of " + assemblyFileName + string.Format(" failed with exit code {0}.", process.ExitCode) } } };
            }

            return ParseXml(new StringReader(xmlData.ToString()));
        }

        private static TestAssemblyNode ParseXml(StringReader xmlStringReader)
        {
            XDocument listOfTests = XDocument.Load(xmlStringReader);
            // First throws InvalidOperationException when the document has no TestAssembly element
            // anywhere.
            var testAssemblyElement = listOfTests.Descendants("TestAssembly").First();

            return ParseAssemblyElement(testAssemblyElement);
        }

        private static TestAssemblyNode ParseAssemblyElement(XElement assemblyElement)
        {
            var testAssemblyNode = new TestAssemblyNode(assemblyElement.Attribute("Path")?.Value);

            foreach (var testGroupElement in assemblyElement.Elements("TestElement"))
            {
                // Only entries with child elements become groups, so leaf TestElement entries
                // directly under the assembly are dropped.
                if (testGroupElement.HasElements)
                {
                    var groupNode = new TestGroupNode(testGroupElement.Attribute("Name")?.Value);
                    string nodeName = testGroupElement.Attribute("Name")?.Value;
                    if (nodeName == null)
                    {
                        throw new InvalidDataException($"Cannot process TestElement element without Name attribute.");
                    }

                    // Select is lazy, so the case nodes are built inside AddRange, and a case
                    // without a Name makes TestCaseNode throw. Cases join the group before the
                    // group joins the assembly; that later Add indexes the whole group at once.
                    groupNode.AddRange(testGroupElement.Elements("TestElement")
                        .Select(testCaseElement =>
                        {
                            TestCaseNode testCaseNode = new TestCaseNode(testCaseElement.Attribute("Name")?.Value);
                            testCaseNode.Attributes.Add("TestSuite", groupNode.Name);
                            return testCaseNode;
                        }));

                    testAssemblyNode.Add(groupNode);
                }
            }

            return testAssemblyNode;
        }

    }

}
