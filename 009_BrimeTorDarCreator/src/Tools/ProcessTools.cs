/*
 * Runs external programs with no window and returns either their captured standard output or a
 * flag telling whether anything reached standard error; the steps use it for dir listings and
 * RegistryExporter for reg export.
 */
using System.Diagnostics;

using JetBrains.Annotations;

namespace BrimeTor.DarCreator.Tools {
  public static class ProcessTools {
    [NotNull]
    public static string CollectExternalProgramOutput([NotNull] string command) {
      var process = new Process { StartInfo = new ProcessStartInfo { FileName = "cmd.exe", Arguments = "/c " + command, UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true } };

      var sb = new System.Text.StringBuilder();
      process.Start();
      // Standard output is drained before WaitForExit, since waiting first could stall once the
      // child fills the pipe buffer.
      while (!process.StandardOutput.EndOfStream) {
        sb.Append(process.StandardOutput.ReadLine()).AppendLine();
      }
      process.WaitForExit();
      return sb.ToString();
    }

    [NotNull]
    public static string CollectExternalProgramOutput([NotNull] string executable, [NotNull] string parameter) {
      // The executable is started directly, without cmd.exe, so parameter is not interpreted by a
      // shell.
      var process = new Process { StartInfo = new ProcessStartInfo { FileName = executable, Arguments = parameter, UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true } };

      var sb = new System.Text.StringBuilder();
      process.Start();
      while (!process.StandardOutput.EndOfStream) {
        sb.Append(process.StandardOutput.ReadLine()).AppendLine();
      }
      process.WaitForExit();
      return sb.ToString();
    }

    [PublicAPI]
    public static bool RunExternalProgram([NotNull] string command) {
      // Success means nothing was written to standard error; the exit code is not consulted, and
      // standard output is not redirected.
      var process = new Process { StartInfo = new ProcessStartInfo { FileName = "cmd.exe", Arguments = "/c " + command, UseShellExecute = false, CreateNoWindow = true, RedirectStandardError = true } };
      var noError = true;
      process.ErrorDataReceived += (sender, args) => {
        // A null Data marks the end of the stream, not an error line.
        if (args.Data != null) {
          noError = false;
        }
      };
      process.Start();
      process.BeginErrorReadLine();
      process.WaitForExit();
      return noError;
    }
  }
}
