/*
 * An IPythonEnvironment whose every member returns an empty string; it holds no state and refers
 * to no interpreter.
 */
namespace BrimeTor.Runner.Model
{
    public class SeparatorPythonEnvironment : IPythonEnvironment
    {
        public SeparatorPythonEnvironment()
        {
        }

        public string DirectoryPath => string.Empty;
        public string FullPath => string.Empty;
        public string Name => string.Empty;
        public string ToolTip => string.Empty;
        public string Version => string.Empty;
    }
}
