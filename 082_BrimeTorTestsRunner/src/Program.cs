/*
 * Reads the log file path from the first argument and the tests to load from the second, and folds
 * every later argument into one RunOptions that is passed both to the TestsManager constructor and
 * to RunTests. Loading and running sit in separate try blocks, so a failure is logged as either an
 * initialization error or an execution error, and each gives exit code 2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.Common.CSharp;
using BrimeTor.IntegrationTests.Base.Engines;
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Tools;

namespace BrimeTor.TestsRunner
{
    /// <summary>
    /// Console runner that the TestsRunnerUI starts. It runs the tests of a configuration file or a
    /// Python test folder and logs them to the output file and the console. Exit code 0: all tests
    /// passed, 1: a test failed, 2: the tests could not be loaded or run.
    /// </summary>
    public static class Program
    {
        private const string Usage = "Usage: BrimeTor.TestsRunner.exe <outputFile> <configurationFile or testFolder> [\"/ipAddress=<host>\"] " +
            "[/stopOnFirstError] [/attachDebugger] [/allTestsEligible] [/randomizeTestOrder] [/hideExitCodeMessages]";

        public static int Main(string[] args)
        {
            // With fewer than two arguments only the usage text is printed; nothing is logged,
            // since no logger is registered yet.
            if (args.Length < 2)
            {
                Console.WriteLine(Usage);
                return 2;
            }

            var options = ParseRunOptions(args.Skip(2));
            // Creates the output file's folder before the text file logger is given that path.
            DirectoryTools.EnsureDirectoryExistsForFile(args[0]);
            Logging.RegisterLogger(new TextFileLogger(args[0]), LogDomain.Common);
            Logging.RegisterLogger(new ConsoleLogger(), LogDomain.Common);

            var testsManager = new TestsManager(options);
            // A stop from the TestsRunnerUI ends the run with the stop message and the summary.
            TestsInterruptionWatcher.Start(() =>
            {
                // Environment.Exit ends the process from inside the callback, so Main's own return
                // is never reached and a stopped run exits with 2.
                testsManager.LogUserStop();
                Environment.Exit(2);
            });

            try
            {
                testsManager.LoadTests(args[1]);
            }
            catch (Exception ex)
            {
                IntegrationTestsLoggingHelper.LogError("An error occurred in test initialization.", ex);
                return 2;
            }

            try
            {
                return testsManager.RunTests(options) ? 0 : 1;
            }
            catch (Exception ex)
            {
                IntegrationTestsLoggingHelper.LogError("An error occurred during test execution.", ex);
                return 2;
            }
        }

        private static RunOptions ParseRunOptions(IEnumerable<string> switches)
        {
            const string ipAddressSwitch = "/ipAddress=";
            var options = new RunOptions();
            foreach (var runSwitch in switches)
            {
                // The prefix test is ordinal, and the value is the rest of the switch:
                // "/ipAddress=host1" gives "host1", and a bare "/ipAddress=" gives an empty
                // string. When the switch is repeated, the last one wins.
                if (runSwitch.StartsWith(ipAddressSwitch, StringComparison.Ordinal))
                {
                    options.IpAddress = runSwitch.Substring(ipAddressSwitch.Length);
                }
                else if (runSwitch == "/stopOnFirstError")
                {
                    options.StopOnFirstError = true;
                }
                else if (runSwitch == "/attachDebugger")
                {
                    options.AttachDebuggerOnStart = true;
                }
                else if (runSwitch == "/allTestsEligible")
                {
                    options.ForceAllTestsEligible = true;
                }
                else if (runSwitch == "/randomizeTestOrder")
                {
                    options.RandomizeTestOrder = true;
                }
                else if (runSwitch == "/hideExitCodeMessages")
                {
                    options.HideExitCodeMessages = true;
                }
                else
                {
                    // Unknown switches only warn. The message goes straight to the console before
                    // any logger exists, so it is not written to the output file. Matching is
                    // exact and case-sensitive, so "/StopOnFirstError" lands here.
                    Console.WriteLine("Ignored unknown argument " + runSwitch);
                }
            }

            return options;
        }
    }
}
