/*
 * Represents one folder of Python tests as a tree node. On construction it runs the folder's
 * optional is_eligible.py check in Python. It then collects the folder's test methods, filtered by
 * traits, as PythonTestExecutor children, and each subfolder as a nested instance built the same
 * way. Run starts one ContinuousPythonTestProcess for the folder, hands it to the method-level
 * children, runs the children in order and tears the process down once. Skip, ConsiderNotEligible
 * and ConsiderFailed push one outcome down to every child. Each of the four entry points takes a
 * fresh order index from the TestIndexProvider in ServiceLocator and wraps its work in group start
 * and end log entries; the end entry carries the status aggregated from the children.
 */
using BrimeTor.IntegrationTests.Base.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using BrimeTor.IntegrationTests.Base.Tools;
using System.IO;

namespace BrimeTor.IntegrationTests.Base.Engines
{
    /// <summary>
    /// Organizes Python test files into groups to be executed in a single Python process.
    /// This improves performance by not creating excessively Python processes.
    /// </summary>
    class PythonFolderTestExecutor : ITestElementExecution
    {
        /// <summary>
        /// Name of the Python variable that holds the Eligibility instance inside the generated -c
        /// script.
        /// </summary>
        private static string temporaryVariableName = "dm";

        /// <summary>
        /// These names build the one-line Python script in CheckGroupEligibility.
        /// </summary>
        private static string eligibilityFileName = "is_eligible.py";
        /// <summary>
        /// Evaluates to "is_eligible", the module name used in the generated import statement.
        /// </summary>
        private static string eligibilityFileTitle = eligibilityFileName.Replace(".py", "");
        private static string eligibilityClassName = "Eligibility";
        private static string eligibilityMethodName = "is_eligible";
        private static string eligibilityClassHostParameter = "host";

        private string directoryPath;

        private readonly RunOptions options;

        /// <summary>
        /// Order is required to be set at the time of calling Run(), because tests can be added
        /// in between the creation of this object and the call of Run() by the ParallelTestsScheduler.
        /// </summary>
        private int orderIndex;

        /// <summary>
        /// Set once DiscoverGroupTests has filled subItems, so later calls to it add nothing.
        /// </summary>
        private bool testsDiscovered;

        /// <summary>
        /// Set to the directory's last path segment, the same value as Name; it is the class label
        /// in the group log entries.
        /// </summary>
        private string className;

        /// <summary>
        /// Children in discovery order: the kept method-level PythonTestExecutor items of this
        /// folder first, then one PythonFolderTestExecutor per subfolder.
        /// </summary>
        private List<ITestElementExecution> subItems = new List<ITestElementExecution>();

        /// <summary>
        /// Aggregates child statuses by precedence: any Failed wins, then any Passed. Otherwise the
        /// result is Skipped or NotEligible only when every child has that status, and Unknown in
        /// all other cases. Example: 3 children, 2 Skipped and 1 NotEligible, give Unknown. With no
        /// children, skipped equals itemsCount (0 == 0), so the result is Skipped.
        /// </summary>
        public TestElementStatus Status
        {
            get
            {
                var itemsCount = subItems.Count;
                int passed = 0;
                int failed = 0;
                int skipped = 0;
                int notEligible = 0;
                int unknown = 0;
                foreach (var subItem in subItems)
                {
                    switch (subItem.Status)
                    {
                        case TestElementStatus.Unknown:
                            unknown++;
                            break;
                        case TestElementStatus.NotEligible:
                            notEligible++;
                            break;
                        case TestElementStatus.Passed:
                            passed++;
                            break;
                        case TestElementStatus.Skipped:
                            skipped++;
                            break;
                        case TestElementStatus.Failed:
                            failed++;
                            break;
                        // Running and any other value count as unknown, so a group in progress
                        // reports Unknown unless a child has already failed or passed.
                        default:
                            unknown++;
                            break;
                    }
                }

                if (failed > 0)
                    return TestElementStatus.Failed;
                if (passed > 0)
                    return TestElementStatus.Passed;

                if (skipped == itemsCount)
                    return TestElementStatus.Skipped;
                if (notEligible == itemsCount)
                    return TestElementStatus.NotEligible;
                return TestElementStatus.Unknown;
            }
        }

        /// <summary>
        /// Set by CheckGroupEligibility during construction; its value at discovery time is copied
        /// into every method-level child.
        /// </summary>
        public bool IsEligible { get; set; }

        public string Name { get; private set; }

        /// <summary>
        /// Assigned at the end of discovery: true when the folder has no children or all of them
        /// skip silently, which feeds the parent's AreAllSubItemsSkippedSilently check.
        /// </summary>
        public bool SkipSilently { get; set; }

        /// <summary>
        /// Directory path as given to the constructor; IsTestGroupWhitelisted matches whitelist
        /// entries against it.
        /// </summary>
        public string TestDirectory
        {
            get { return directoryPath; }
        }

        /// <summary>
        /// Order matters here. directoryPath and Name must be set before CheckGroupEligibility uses
        /// them. Eligibility must be known before DiscoverGroupTests, which passes IsEligible to
        /// each child test. Building one folder builds and eligibility-checks its whole subtree,
        /// and an eligibility failure throws out of the constructor.
        /// </summary>
        public PythonFolderTestExecutor(RunOptions options, string directoryWithTests)
        {
            this.options = options;

            Name = Path.GetFileName(directoryWithTests);
            directoryPath = directoryWithTests;

            className = Path.GetFileName(directoryWithTests);

            testsDiscovered = false;

            CheckGroupEligibility();

            DiscoverGroupTests(directoryPath);
        }

        public void Run()
        {
            // if all individual-tests are to be skipped silently,
            // it is useless to run this group.
            if (AreAllSubItemsSkippedSilently)
                return;

            orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteGroupStart(
                className,
                Name,
                orderIndex);

            try
            {
                // ForceAllTestsEligible overrides a false eligibility result; the child tests
                // check the same option in their own Run.
                if (IsEligible || options.ForceAllTestsEligible)
                {
                    // create the test process, injecting the python-executable path
                    using (ContinuousPythonTestProcess testProcess = new ContinuousPythonTestProcess(
                        PythonCommandLineRunner.GetPythonExePath()))
                    {
                        try
                        {
                            foreach (var subItem in subItems)
                            {
                                // Only nested folders are filtered here; method-level children
                                // always pass the whitelist check.
                                if (!IsTestGroupWhitelisted(subItem))
                                    continue;

                                // Hack-ish... inject the python test process only on python method-level groups (not on sub-folders)
                                var testGroup = subItem as PythonTestExecutor;
                                if (testGroup != null)
                                    testGroup.InjectTestProcess(testProcess);

                                // Nested folders start their own Python process inside their Run,
                                // since only method-level children receive this one.
                                subItem.Run();

                                // With StopOnFirstError, the remaining children are left unrun and
                                // keep whatever status they had.
                                if (subItem.Status == TestElementStatus.Failed && options.StopOnFirstError)
                                {
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            // Tear-down runs once for the shared process, also after an early
                            // break or an exception from a child; the using block then disposes
                            // it.
                            testProcess.RunClassTearDown();
                        }
                    }
                }
                else
                {
                    // Ineligible group: each child is reported as NotEligible without starting
                    // Python.
                    foreach (var subItem in subItems)
                    {
                        subItem.ConsiderNotEligible();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception escaping the group, for example from starting or tearing down the
                // process, marks every child failed, including children that already ran and
                // reported their own status.
                IntegrationTestsLoggingHelper.LogError("An error has occurred when running " + Name, ex);

                foreach (var subItem in subItems)
                {
                    subItem.ConsiderFailed();
                }
            }

            // Written after the try/catch as well, with the Status aggregated at this point.
            IntegrationTestsLoggingHelper.WriteGroupEnd(
                className,
                Name,
                orderIndex,
                Status.ToString());
        }

        /// <summary>
        /// Skips the whole subtree; unlike Run, it logs the group even when all children would skip
        /// silently.
        /// </summary>
        public void Skip()
        {
            orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteGroupStart(
                className,
                Name,
                orderIndex);

            IntegrationTestsLoggingHelper.LogNotification("Test group was marked as skipped");

            foreach (var subItem in subItems)
            {
                subItem.Skip();
            }

            IntegrationTestsLoggingHelper.WriteGroupEnd(className, Name, orderIndex, Status.ToString());
        }

        /// <summary>
        /// Marks every child NotEligible; the DiscoverGroupTests call returns at once because
        /// discovery already ran in the constructor.
        /// </summary>
        public void ConsiderNotEligible()
        {
            orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteGroupStart(
                className,
                Name,
                orderIndex);

            IntegrationTestsLoggingHelper.LogNotification("Test group was marked as not eligible");

            DiscoverGroupTests(directoryPath);

            foreach (var subItem in subItems)
            {
                subItem.ConsiderNotEligible();
            }

            IntegrationTestsLoggingHelper.WriteGroupEnd(className, Name, orderIndex, Status.ToString());
        }

        /// <summary>
        /// Same pattern as ConsiderNotEligible, marking each child test and nested folder as
        /// failed.
        /// </summary>
        public void ConsiderFailed()
        {
            orderIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.WriteGroupStart(
                className,
                Name,
                orderIndex);

            IntegrationTestsLoggingHelper.LogNotification("Test group was marked as failed");

            DiscoverGroupTests(directoryPath);

            foreach (var subItem in subItems)
            {
                subItem.ConsiderFailed();
            }

            IntegrationTestsLoggingHelper.WriteGroupEnd(className, Name, orderIndex, Status.ToString());
        }

        /// <summary>
        /// Builds subItems once from the FolderSurveyer results. When a whitelist is set, a test is
        /// kept only if at least one of its traits is whitelisted. When a blacklist is set, a test
        /// is kept only if none of its traits is blacklisted. Tests with null Traits are dropped by
        /// a whitelist and never blocked by a blacklist. Example: traits {"slow","ui"} with
        /// whitelist {"ui"} and blacklist {"slow"} pass the first check and are dropped by the
        /// second.
        /// </summary>
        private void DiscoverGroupTests(string parentDirectory)
        {
            if (testsDiscovered)
                return;

            DirectoryInfo parentDirectoryInfo = new DirectoryInfo(parentDirectory);
            FolderSurveyer folderSurveyer = new FolderSurveyer(parentDirectoryInfo);

            var pythonTests = folderSurveyer.GetPythonTestsFromFolder(options);
            foreach (var testInfo in pythonTests)
            {
                var whitelistedTraits = options.WhitelistedTraits;
                if (whitelistedTraits != null)
                {
                    var isTestWhitelisted = testInfo.Traits != null &&
                        whitelistedTraits.Any(whitelistedTrait =>
                            testInfo.Traits.Any(traitOfTest => traitOfTest == whitelistedTrait
                                ));
                    if (!isTestWhitelisted)
                        continue;
                }

                var blacklistedTraits = options.BlacklistedTraits;
                if (blacklistedTraits != null)
                {
                    var isTestBlacklisted = testInfo.Traits != null &&
                        blacklistedTraits.Any(blacklistedTrait =>
                            testInfo.Traits.Any(traitOfTest => traitOfTest == blacklistedTrait
                                ));
                    if (isTestBlacklisted)
                        continue;
                }

                subItems.Add(new PythonTestExecutor(
                    options,
                    testInfo,
                    parentDirectoryInfo.FullName,
                    IsEligible));
            }

            var subFolders = folderSurveyer.GetSubfolders(options);
            foreach (var subFolder in subFolders)
            {
                // Once tests are aborted, no further subfolders are added; subfolders added
                // earlier stay in the list.
                if (TestsInterruptionWatcher.TestsAborted)
                    break;

                // Each nested instance runs its own eligibility check and discovery in its
                // constructor, so the whole tree is built from here.
                subItems.Add(new PythonFolderTestExecutor(options, subFolder.FullName));
            }

            testsDiscovered = true;

            // An empty folder, with no kept tests and no subfolders, becomes SkipSilently so its
            // parent can ignore it.
            SkipSilently = AreAllSubItemsSkippedSilently;
        }

        /// <summary>
        /// Without is_eligible.py the folder counts as eligible. Otherwise a one-line Python script
        /// runs in the folder's directory: it imports the Eligibility class, calls is_eligible with
        /// the target host and prints the result. A non-zero exit code logs the captured output and
        /// throws.
        /// </summary>
        private void CheckGroupEligibility()
        {
            string eligibilityModulePath = Path.Combine(directoryPath, eligibilityFileName);
            if (!File.Exists(eligibilityModulePath))
            {
                this.IsEligible = true;
                return;
            }

            IntegrationTestsLoggingHelper.LogNotification("Testing " + Name + " eligibility...");

            string pythonDependencies = GetPythonDependencies(eligibilityModulePath);

            // Backslashes and both quote kinds are removed so the host cannot end the
            // single-quoted Python literal or the double-quoted -c argument; a null IpAddress
            // becomes host=''.
            string hostArgument = (options.IpAddress ?? string.Empty)
                .Replace("\\", string.Empty)
                .Replace("'", string.Empty)
                .Replace("\"", string.Empty);

            string python_arguments = "-c  " +
                    "\"" +
                    pythonDependencies +
                    "from " + eligibilityFileTitle + " import " +
                        eligibilityClassName + "; " +
                    temporaryVariableName +
                    " = " + eligibilityClassName + "(); " +
                    "print(" + temporaryVariableName + "." +
                        eligibilityMethodName + "(" +
                            eligibilityClassHostParameter + "='" + hostArgument + "'))" +
                    "\"";

            PythonCommandLineRunner commandLineRunner = new PythonCommandLineRunner(
                python_arguments,
                directoryPath);

            int executionResult = commandLineRunner.RunEligibilityFile();

            // failure 
            if (executionResult != 0)
            {
                IntegrationTestsLoggingHelper.LogError(
                    string.Format("python.exe returned exit code {0}.", executionResult));

                IntegrationTestsLoggingHelper.LogNotification("Captured output:");
                IntegrationTestsLoggingHelper.LogNotification(commandLineRunner.ReceivedOutput);

                // The exception propagates out of the constructor, so no folder object is created
                // for this directory.
                throw new Exception();
            }

            // Output other than True or False, case-insensitive, makes bool.Parse throw a
            // FormatException, which also leaves the constructor.
            this.IsEligible = bool.Parse(commandLineRunner.FilteredOutput);

            IntegrationTestsLoggingHelper.LogNotification("Eligible: " + (IsEligible ? "True" : "False"));
        }

        /// <summary>
        /// Example: the lines "import os", "# note", "", "from x import y", "class Eligibility:"
        /// give "import os;from x import y;". The 'c' test looks at the untrimmed first character,
        /// so an indented line starting with c is still copied.
        /// </summary>
        private string GetPythonDependencies(string filePath)
        {
            string pythonDependencies = "";

            if (File.Exists(filePath))
            {
                // Non-empty lines that are not comments are copied until the first line that
                // starts with 'c'. Each one
                // gets a trailing ";" so the collected import lines fit into the single-line -c
                // script.
                string[] eligFileLines = File.ReadAllLines(filePath);
                foreach (var eligFileLine in eligFileLines)
                {
                    if (eligFileLine.Length > 0 && !eligFileLine.TrimStart().StartsWith("#"))
                    {
                        if (eligFileLine.First() == 'c')
                            break;
                        pythonDependencies += eligFileLine + ";";
                    }
                }
            }

            return pythonDependencies;
        }

        /// <summary>
        /// True for an empty group, so a folder with no children is never run.
        /// </summary>
        private bool AreAllSubItemsSkippedSilently
        {
            get
            {
                if (!subItems.Any())
                    return true;
                return subItems.TrueForAll(i => i.SkipSilently);
            }
        }

        private bool IsTestGroupWhitelisted(ITestElementExecution testOrGroup)
        {
            if (options.WhitelistedTestGroups == null)
                return true;

            var groupOfTests = testOrGroup as PythonFolderTestExecutor;
            if (groupOfTests == null)
                return true;

            foreach (var whitelistedGroup in options.WhitelistedTestGroups)
            {
                var translatedPath = whitelistedGroup.Replace('.', '\\');

                if (groupOfTests.TestDirectory.EndsWith(translatedPath))
                    return true;
                 if (groupOfTests.TestDirectory.Contains(translatedPath + '\\'))
                    return true;
            }

            return false;
        }
    }
}
