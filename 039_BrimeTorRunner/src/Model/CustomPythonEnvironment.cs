/*
 * A PythonEnvironment named after the folder that contains the given interpreter path.
 */
namespace BrimeTor.Runner.Model
{
    public class CustomPythonEnvironment : PythonEnvironment
    {
        public CustomPythonEnvironment(string fullPath) : base(fullPath)
        {
        }
    }
}
