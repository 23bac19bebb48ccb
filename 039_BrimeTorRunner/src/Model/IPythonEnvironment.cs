/*
 * Read-only description of a Python environment: its directory, full path, name, tooltip and
 * version text.
 */
namespace BrimeTor.Runner.Model
{
    public interface IPythonEnvironment
    {
        string DirectoryPath { get; }

        string FullPath { get; }

        string Name { get; }

        string ToolTip { get; }

        string Version { get; }
    }
}
