/*
 * Checks the outward effects of the DarCreator executable: the zip it writes when run silently
 * with -AutoRun, the script it starts after a given process ends, and the usage text for -h. Run
 * feeds one line on standard input, reads standard output to the end, and kills the process and
 * fails if it has not exited within 60 seconds.
 */
using NUnit.Framework;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;

namespace BrimeTor.DarCreator.Tests
{
    /// <summary>
    /// Runs the program as its users do, in its own process; Mono's Windows Forms needs an X display from the first call, so it runs under xvfb-run.
    /// </summary>
    [TestFixture]
    public class ProgramTests
    {
        /// <summary>
        /// The executable is expected in the test output directory.
        /// </summary>
        private static readonly string ExePath = Path.Combine(TestContext.CurrentContext.TestDirectory, "BrimeTor.DarCreator.exe");
        private string directory;

        [SetUp]
        public void SetUp()
        {
            directory = Path.Combine(Path.GetTempPath(), "DarCreatorProgramTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(directory, true);
        }

        [Test]
        public void Main_AutoRunSilent_WritesTheZipAndExits()
        {
            // -a lets xvfb-run pick a free display number, so runs that overlap do not collide.
            Run("xvfb-run", $"-a mono \"{ExePath}\" -AutoRun -Silent -Description \"SW crash\" -TargetDir \"{directory}\" -OutputFileName dar.zip");

            using (var archive = ZipFile.OpenRead(Path.Combine(directory, "dar.zip")))
            {
                using (var reader = new StreamReader(archive.GetEntry("ProblemDescription.txt").Open()))
                {
                    Assert.That(reader.ReadToEnd(), Is.EqualTo("SW crash"));
                }
                // Besides the description, the archive must hold the installed software list under
                // EnvironmentWindows.
                Assert.That(archive.Entries.Select(e => e.FullName), Has.Member("EnvironmentWindows/InstalledSoftware.csv"));
            }
        }

        [Test]
        public void Main_Restart_StartsThePathOnceTheOldProcessHasEnded()
        {
            var marker = Path.Combine(directory, "restarted");
            var script = Path.Combine(directory, "restart.sh");
            // A shell script that only touches the marker file; chmod makes it executable so the
            // program can start it directly.
            File.WriteAllText(script, $"#!/bin/sh\ntouch \"{marker}\"\n");
            Run("chmod", $"+x \"{script}\"");
            // sleep 1 acts as the old process and ends on its own after about a second.
            var oldProcess = Process.Start("sleep", "1");

            Run("xvfb-run", $"-a mono \"{ExePath}\" -Restart -OldProcessID {oldProcess.Id} -Path \"{script}\"");

            // Run returns only after the program exits, and the program has to wait for the old
            // process, so that process must have ended by now.
            Assert.That(oldProcess.HasExited, Is.True);
            // The started script may finish after the program has exited, so the marker is polled
            // for up to about five seconds (50 × 100 ms).
            for (var i = 0; i < 50 && !File.Exists(marker); i++)
            {
                Thread.Sleep(100);
            }
            Assert.That(File.Exists(marker), Is.True);
        }

        [Test]
        public void Main_Help_PrintsUsage()
        {
            var output = Run("xvfb-run", $"-a mono \"{ExePath}\" -h");

            Assert.That(output, Does.Contain("Usage:").And.Contain("-Restart"));
        }

        private static string Run(string fileName, string arguments)
        {
            // Standard input is redirected so the test can answer the prompt.
            var startInfo = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true };
            using (var process = Process.Start(startInfo))
            {
                // A key for the usage text's "Press a key...".
                process.StandardInput.WriteLine();
                process.StandardInput.Close();
                // Reading the output asynchronously before waiting keeps a full output pipe from
                // blocking the child, which would then never exit.
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    Assert.Fail($"{fileName} {arguments} did not exit");
                }
                return output.Result;
            }
        }
    }
}
