using System.IO;
using BrimeTor.IntegrationTests.Base.Configuration.Tree;

namespace BrimeTor.IntegrationTests.Base.Tools
{
    /// <summary>
    /// One Python test element of a configuration: a folder relative to the suite path, or, with a
    /// method name, a single test in that folder.
    /// </summary>
    public class PythonTestData
    {
        public PythonTestData(string relativeLocation)
        {
            RelativeLocation = relativeLocation;
        }

        /// <summary>
        /// Reads the element's attributes; RelativeLocation uses "\" between folders.
        /// </summary>
        public PythonTestData(ITestTreeNode testTreeNode)
        {
            RelativeLocation = testTreeNode.Attribute("RelativeLocation")?.Replace('\\', Path.DirectorySeparatorChar);
            PackageName = testTreeNode.Attribute("PackageName");
            ModuleName = testTreeNode.Attribute("ModuleName");
            ClassName = testTreeNode.Attribute("ClassName");
            MethodName = testTreeNode.Attribute("MethodName");
        }

        public string RelativeLocation { get; }
        public string PackageName { get; }
        public string ModuleName { get; }
        public string ClassName { get; }
        public string MethodName { get; }
    }
}
