/*
 * Prepends a fixed, non-blank directory list to this process's Path variable, so programs started
 * later search those directories first.
 */
using System;

namespace BrimeTor.IntegrationTests.PythonBase
{
    public class EnvironmentVariablePathExtender
    {
        private readonly string pythonEnvironmentPaths;

        public EnvironmentVariablePathExtender(string pythonEnvironmentPaths)
        {
            if (string.IsNullOrWhiteSpace(pythonEnvironmentPaths)) throw new ArgumentException("Value cannot be null or whitespace.", nameof(pythonEnvironmentPaths));

            this.pythonEnvironmentPaths = pythonEnvironmentPaths;
        }

        public void ExtendPath()
        {
            var path = Environment.GetEnvironmentVariable("Path");
            // The entries are joined with a semicolon, Windows-style, and each call prepends
            // again, so calling twice repeats the prefix.
            path = pythonEnvironmentPaths + ";" + path;

            Environment.SetEnvironmentVariable("Path", path);
        }
    }
}
