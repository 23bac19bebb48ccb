/*
 * A placeholder IPythonEnvironment labelled "Browse..." with a fixed tooltip, empty paths and an
 * empty version; it refers to no interpreter.
 */
namespace BrimeTor.Runner.Model
{
    public class BrowsePythonEnvironment:IPythonEnvironment
    {
        public BrowsePythonEnvironment()
        {
            Name = "Browse...";
        }

        public string DirectoryPath => string.Empty;
        public string FullPath => string.Empty;

        public string Name { get; private set; }
        public string ToolTip => "Select custom environment";
        public string Version => string.Empty;
    }
}
