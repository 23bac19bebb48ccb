/*
 * Runs the console tool. Main parses the arguments into the static Program.Options, then
 * TestReporter reads them to parse one result file or every .txt file of a directory, optionally
 * reads a second set to compare with, and writes an HTML or CSV report. TestReporter has no
 * options of its own, so ParseArguments must run first. Bad arguments return exit code 1 before
 * any work; exceptions during reporting are printed and also return 1, while success returns 0 and
 * can open the report.
 */
namespace BrimeTor.TestsReporter
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using BrimeTor.TestsReporter.Model;
    using BrimeTor.TestsReporter.Parsers;
    using BrimeTor.TestsReporter.Generators;
    using BrimeTor.TestsReporter.Tools;
    using System.Windows.Forms;
    using System.Windows.Input;
    using System.Runtime.CompilerServices;

    class Program
    {
        /// <summary>
        /// Set by ParseArguments and read by TestReporter through its Options property; it is null
        /// until then.
        /// </summary>
        public static Options Options;

        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                PauseForDebugger();
            }
            catch (Exception)
            {
                // Where WPF is missing (Mono), PauseForDebugger cannot be compiled and start-up goes on without the pause.
            }

            Console.WriteLine("BrimeTor.TestsReporter 5.29.0");
            Console.WriteLine("");

            if (!ParseArguments(args))
            {
                return 1;
            }

            if (Options.PrintUsage)
            {
                PrintUsage();
                return 0;
            }

            try
            {
                var reporter = new TestReporter();
                var pathOutputFile = reporter.CreateTestReport();
                if (Options.OpenReport)
                {
                    ProcessTools.Open(pathOutputFile);
                }
                Console.WriteLine("Done.");
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception occurred:");
                Console.WriteLine(ex.ToString());
                return 1;
            }
            finally
            {
                // ReadKey sits in finally, so the console also waits after a reported exception;
                // the earlier returns for bad arguments or usage do not wait.
                if (Options.ReadKey)
                {
                    Console.ReadKey();
                }
            }
        }

        /// <summary>
        /// Holding left Ctrl+Shift at start-up pauses on a message box, so a debugger can be
        /// attached before any parsing runs. Kept apart from Main so that only this method needs WPF.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PauseForDebugger()
        {
            if (Keyboard.IsKeyDown(Key.LeftShift) && Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                MessageBox.Show("Left Ctrl+Shift detected, you may now attach the debugger.", "BrimeTor.TestsReporter",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private static void PrintUsage()
        {
            Console.WriteLine("BrimeTor.TestsReporter <ResultsFileOrDirectory> [-Format <Html|Csv>] [-OutputPath <Path>] [-InstallerPath <Path>] [-MemoPath <Path>] [-OnlyFailures] [-CompareWith <ResultsFileOrDirectory> [-ReadKey] [-Open] [-Profile]");
            Console.WriteLine("Parameters are case insensitive.");
        }

        /// <summary>
        /// Arguments are lowered only for comparison, so stored values keep their case. The first
        /// argument is always the input path, even if it looks like an option, and unknown
        /// arguments are ignored. An option whose value is missing ends the loop, so '-OutputPath'
        /// as the last argument leaves PathOutputFile unset.
        /// </summary>
        private static bool ParseArguments(string[] args)
        {
            Options = new Options();

            for (int i = 0; i < args.Length; i++)
            {
                var arg = args[i].ToLower();
                // Any argument containing '?' anywhere, including a path, asks for usage and skips
                // the checks below, so the input path may stay null.
                if (arg.Contains("?"))
                {
                    Options.PrintUsage = true;
                    return true;
                }
                if (i == 0)
                {
                    // The first param is the path to the input file.
                    Options.PathInputFileOrDirectory = args[0];
                }
                else if (arg == "-format")
                {
                    i += 1; 
                    if (i >= args.Length) break;
                    // Only csv selects CSV; any other value, such as Xml, selects HTML.
                    Options.Format = args[i].ToLower() == "csv" ? OutputFormat.Csv : OutputFormat.Html;
                }
                else if (arg == "-outputpath")
                {
                    i += 1; 
                    if (i >= args.Length) break;
                    Options.PathOutputFile = args[i];
                }
                else if (arg == "-installerpath")
                {
                    i += 1; 
                    if (i >= args.Length) break;
                    Options.PathInstaller = args[i];
                }
                else if (arg == "-memopath")
                {
                    i += 1;
                    if (i >= args.Length) break;
                    Options.MemoFilePaths.Add(args[i]);
                }
                else if (arg == "-onlyfailures")
                {
                    Options.OnlyFailures = true;
                }
                else if (arg == "-readkey")
                {
                    Options.ReadKey = true;
                }
                else if (arg == "-open")
                {
                    Options.OpenReport = true;
                }
                else if (arg == "-comparewith")
                {
                    i += 1;
                    if (i >= args.Length) break;
                    Options.PathFileOrDirectoryToCompareWith = args[i];
                }
                else if (arg == "-profile")
                {
                    Options.Profiling = true;
                }
                else if (arg == "-duration")
                {
                    i += 1;
                    if (i >= args.Length) break;
                    Options.Duration = args[i];
                }
            }

            if (Options.PathInputFileOrDirectory == null)
            {
                Console.WriteLine("Error: input file or directory not specified");
                return false;
            }
            if (Options.Comparing && Options.Format == OutputFormat.Csv)
            {
                Console.WriteLine("Comparison not yet supported for Csv format, use Html.");
                return false;
            }

            // Remove any potential trailing slash:
            PathTools.CleanUpPath(ref Options.PathFileOrDirectoryToCompareWith);
            PathTools.CleanUpPath(ref Options.PathInputFileOrDirectory);
            PathTools.CleanUpPath(ref Options.PathInstaller);

            return true;
        }
    }

    /// <summary>
    /// Holds the parsed systems between the phases of CreateTestReport. The lists are filled in
    /// place, so one instance serves one report.
    /// </summary>
    public class TestReporter
    {
        /// <summary>
        /// Target of every ProcessOneFile call; CreateTestReport moves it aside after the
        /// comparison set is read.
        /// </summary>
        private List<SystemData> systems = new List<SystemData>();
        private List<SystemData> systemsToCompareWith;
        private TestOutputParser testOutputParser = new TestOutputParser();
        /// <summary>
        /// Only the generator matching Options.Format is created, and CreateReportFile chooses by
        /// the same test, so the other one stays null.
        /// </summary>
        private ReportGeneratorCsv generatorCsv;
        private ReportGeneratorHtml generatorHtml;

        private Options Options { get { return Program.Options; } }

        public string CreateTestReport()
        {
            Console.WriteLine("Creating report file...");

            if(Options.Format == OutputFormat.Html)
            {
                generatorHtml = new ReportGeneratorHtml();
            }
            else
            {
                generatorCsv = new ReportGeneratorCsv();
            }

            Console.WriteLine("Parameters:");
            Console.WriteLine("PathInputFileOrDirectory: " + Options.PathInputFileOrDirectory);
            Console.WriteLine("Format: " + Options.Format);
            Console.WriteLine("PathInstaller: " + Options.PathInstaller);
            Console.WriteLine("PathMemos: " + string.Join(", ", Options.MemoFilePaths));
            Console.WriteLine("OnlyFailures: " + Options.OnlyFailures);
            Console.WriteLine("PathCompareWith: " + Options.PathFileOrDirectoryToCompareWith);
            Console.WriteLine();

            // The comparison set is parsed first and then moved aside, because ProcessAll always
            // adds to systems; reading the input first would mix the two sets.
            if (Options.Comparing)
            {
                ProcessAll(Options.PathFileOrDirectoryToCompareWith);
                this.systemsToCompareWith = systems;
                this.systems = new List<SystemData>();
            }

            ProcessAll(Options.PathInputFileOrDirectory);

            if (Options.Comparing)
            {
                AssignTrends();
            }

            var pathOutputFile = CreateReportFile();

            return pathOutputFile;
        }

        /// <summary>
        /// DirectoryTools.IsDirectory throws when the path does not exist, so a wrong path ends in
        /// Main's exception handler.
        /// </summary>
        void ProcessAll(string fileOrDirectory)
        {
            var isDirectory = DirectoryTools.IsDirectory(fileOrDirectory);
            if (isDirectory)
            {
                ProcessOneDirectory(fileOrDirectory);
            }
            else
            {
                ProcessOneFile(fileOrDirectory);
            }
        }

        void ProcessOneFile(string pathTestResultFile)
        {
            var system = testOutputParser.ParseFile(pathTestResultFile);
            this.systems.Add(system);
        }

        void ProcessOneDirectory(string directory)
        {
            Console.WriteLine("Scanning " + Path.GetFileName(directory) + "...");
            // Only .txt files directly in the directory are read; subdirectories are not searched.
            // Sorting happens only here, so a single-file input is not sorted.
            var testResultFiles = Directory.GetFiles(directory, "*.txt");
            foreach (var file in testResultFiles)
            {
                this.ProcessOneFile(file);
            }
            this.systems.Sort((SystemData s1, SystemData s2) => this.CompareSystems(s1, s2));
            Console.WriteLine("    Found " + this.systems.Count + " system test(s).");
        }

        string CreateReportFile()
        {
            // This check runs before the OnlyFailures filter, so a run whose systems all passed
            // still reaches the generator, with an empty list.
            if (systems.Count == 0)
            {
                throw new Exception("Nothing to report");
            }

            if (Options.OnlyFailures)
            {
                for (int i = 0; i < systems.Count; i++)
                {
                    // These are the same three results that TestData.HasFailed counts.
                    var hasFailures = systems[i].Tests.Any(test => test.Result == TestResult.Failed || test.Result == TestResult.FailedBad ||
                                                                   test.Result == TestResult.ServerCrash);
                    if (!hasFailures)
                    {
                        // i-- keeps the index on the element that moved into the removed slot, so
                        // consecutive passing systems are all removed.
                        systems.RemoveAt(i--);
                    }
                }
            }

            IReportGenerator generator = Options.Format == OutputFormat.Csv ? (IReportGenerator)generatorCsv : generatorHtml;

            var content = generator.GenerateReport(systems);

            var pathOutputFile = GetOutputFileName();

            File.WriteAllText(pathOutputFile, content);

            Console.WriteLine();
            Console.WriteLine("File created: " + pathOutputFile);

            return pathOutputFile;
        }

        /// <summary>
        /// Orders by version, then by name using a culture-sensitive string comparison. Offline
        /// systems carry 99.9.9, so they follow any system with a lower major version. Parsed
        /// systems always have a version, so Version is never null here.
        /// </summary>
        int CompareSystems(SystemData system1, SystemData system2)
        {
            int result = system1.Version.CompareTo(system2.Version);
            if (result == 0)
            {
                result = system1.Name.CompareTo(system2.Name);
            }
            return result;
        }

        /// <summary>
        /// Examples with input directory C:\R: output out.html gives C:\R\out.html; sub\out.html is
        /// relative, so it also goes under C:\R; D:\x.html is kept as given. With an input file, a
        /// relative output stays relative to the working directory. HasDirectorySpecified sees only
        /// backslashes, so sub/out.html also takes the first branch.
        /// </summary>
        string GetOutputFileName()
        {
            if (!string.IsNullOrWhiteSpace(Options.PathOutputFile))
            {
                var outputFileHasDirectory = PathTools.HasDirectorySpecified(Options.PathOutputFile);
                if (!outputFileHasDirectory && DirectoryTools.IsDirectory(Options.PathInputFileOrDirectory))
                {
                    // If the output path only specifies a file name, but the input is specified as a whole directory, we interpret the output
                    // as also being a directory.
                    return Path.Combine(Options.PathInputFileOrDirectory, Options.PathOutputFile);
                }
                if (Path.IsPathRooted(Options.PathOutputFile))
                {
                    return Options.PathOutputFile;
                }
                if (DirectoryTools.IsDirectory(Options.PathInputFileOrDirectory))
                {
                    return Path.Combine(Options.PathInputFileOrDirectory, Options.PathOutputFile);
                }
                return Options.PathOutputFile;
            }

            // No output path specified by user. We base it on the input file name or directory.
            var extension = Options.Format == OutputFormat.Csv ? ".csv" : ".html";

            string directory;
            if (DirectoryTools.IsDirectory(Options.PathInputFileOrDirectory))
            {
                directory = Options.PathInputFileOrDirectory;
            }
            else
            {
                directory = Path.GetDirectoryName(Options.PathInputFileOrDirectory);
            }

            // Priority is comparison, then OnlyFailures, then profiling, so -OnlyFailures with
            // -Profile gives SummaryFailed.html next to the input.
            var nameSuffix = Options.Comparing ? "SummaryCompared" : 
                (Options.OnlyFailures ? "SummaryFailed" : (Options.Profiling ? "SummaryDuration" : "Summary"));

            var pathOutputFile = Path.Combine(directory, nameSuffix + extension);

            return pathOutputFile;
        }

        /// <summary>
        /// Matches each system by name and version (System.Version's == compares values) and each
        /// test by name and group, taking the first match. A failure now after a pass or skip
        /// before is Worsening. A pass now after a failure or skip before, or a skip now after a
        /// failure, is Improving. Everything else, including NotImplemented on either side or an
        /// unmatched test, keeps the default trend.
        /// </summary>
        void AssignTrends()
        {
            foreach (var system in systems)
            {
                var systemToCompareWith = systemsToCompareWith.FirstOrDefault(s => s.Name == system.Name && s.Version == system.Version);
                if (systemToCompareWith != null)
                {
                    foreach (var test in system.Tests)
                    {
                        var testToCompareWith = systemToCompareWith.Tests.FirstOrDefault(t => t.Name == test.Name && t.Group == test.Group);
                        if (testToCompareWith != null)
                        {
                            if (test.HasFailed)
                            {
                                if (testToCompareWith.HasSucceeded || testToCompareWith.Result == TestResult.Skipped)
                                {
                                    test.Trend = ResultTrend.Worsening;
                                    continue;
                                }
                            }
                            // && binds tighter than ||, so this reads as (passed now and failed or
                            // skipped before) or (skipped now and failed before).
                            if (test.HasSucceeded &&
                                (testToCompareWith.HasFailed || testToCompareWith.Result == TestResult.Skipped) ||
                                test.Result == TestResult.Skipped && testToCompareWith.HasFailed)
                            {
                                test.Trend = ResultTrend.Improving;
                            }
                        }
                    }
                }
            }
        }
    }
}
