/*
 * Creates hidden child processes that run without the shell, with stdout and stderr redirected and
 * stdin only on request, and turns a non-zero exit code into an InvalidOperationException; callers
 * start the process and wait on it themselves.
 */
using System;
using System.Diagnostics;


namespace BrimeTor.PackageManager.Model
{
    public class CommandLineService
    {

        public Process CreateProcess(string fileName, string arguments, bool redirectInput = false)
        {
            return new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = fileName,
                    Arguments = arguments,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    RedirectStandardInput = redirectInput
                }
            };
        }

        public void HandleProcessErrors(Process process, string output = null)
        {
            // With no text given, the rest of stderr is read synchronously, so callers that read
            // stderr asynchronously pass their own text instead.
            if(output == null)
                output = process.StandardError.ReadToEnd();
            if (process.ExitCode != 0)
                throw new InvalidOperationException($"There was an error in the command: '{output}'.");
        }
    }
}
