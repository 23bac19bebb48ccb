/*
 * Loads integration test configuration, turns each assembly entry into execution wrappers, runs
 * them, and logs a summary. The constructor registers a TestIndexProvider and a
 * TestsResultsCollector in ServiceLocator.Current, and the wrappers and this class read both from
 * there. LoadTests has to run before RunTests: it reads either a configuration file, which can
 * hold C#, C++ and Python assemblies, or a folder of Python tests into
 * testAssembliesConfiguration. CreateTests then builds one AssemblyTests per entry. RunTests goes
 * through each assembly's top-level elements that pass the whitelist and applies StopOnFirstError
 * at both levels. It records start and end times and always ends by writing the summary.
 */
namespace BrimeTor.IntegrationTests.Base.Engines
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using BrimeTor.IntegrationTests.Base.Configuration;
    using BrimeTor.IntegrationTests.Base.Configuration.Tree;
    using BrimeTor.IntegrationTests.Base.Enums;
    using BrimeTor.IntegrationTests.Base.Model;
    using BrimeTor.IntegrationTests.Base.Other;
    using BrimeTor.IntegrationTests.Base.Tests;
    using BrimeTor.IntegrationTests.Base.Tools;

    public class TestsManager
    {
        /// <summary>
        /// These constructor options are used to build the wrappers and for the whitelist check.
        /// RunTests gets its own runOptions for tags and StopOnFirstError.
        /// </summary>
        private readonly RunOptions options;
        /// <summary>
        /// LoadTests replaces this list on every call, and CreateTests reads it.
        /// </summary>
        private List<TestAssemblyConfiguration> testAssembliesConfiguration;
        /// <summary>
        /// Filled by CreateTests and iterated by RunTests, so it is null until LoadTests has run.
        /// </summary>
        private List<AssemblyTests> tests;

        public TestsManager(RunOptions options)
        {
            this.options = options;

            // Registered here, before any loading or running, because the wrappers, LogTestResults
            // and the stop markers fetch these instances from ServiceLocator.Current.
            ServiceLocator.Current.RegisterInstance(new TestIndexProvider());
            ServiceLocator.Current.RegisterInstance(new TestsResultsCollector());
        }

        public void LoadTests(string configurationFileOrDirectoryPath)
        {
            // A directory is treated as a folder of Python tests. Any other path is parsed as a
            // configuration file.
            if (DirectoryTools.IsDirectory(configurationFileOrDirectoryPath))
            {
                this.InitializeTestConfigurationFromDirectory(configurationFileOrDirectoryPath);
            }
            else
            {
                this.InitializeTestConfigurationFromFile(configurationFileOrDirectoryPath);
            }

            this.CreateTests();
        }

        public bool RunTests(RunOptions runOptions)
        {
            bool result = true;
            // Tag output follows the options passed to this call, not the ones given to the
            // constructor.
            IntegrationTestsLoggingHelper.TagsEnabled = runOptions.TagsEnabled;
            
            GetTestsResultsCollector().RecordStartTimeNow();

            try
            {
                foreach (AssemblyTests assemblyTest in this.tests)
                {
                    var assemblyTestResult = this.RunAssemblyTests(assemblyTest, runOptions);
                    if (!assemblyTestResult)
                    {
                        // An assembly returns false when any whitelisted top-level element ended
                        // Failed. With StopOnFirstError the stop marker is logged and the whole
                        // run ends. Without it the failure is remembered and later assemblies
                        // still run.
                        if (runOptions.StopOnFirstError)
                        {
                            this.LogAutomaticStopOnFirstError();
                            return false;
                        }

                        result = false;
                    }
                }
            }
            finally
            {
                // The finally block also runs on the early return and when an exception
                // propagates, so the end time and the summary are logged in those cases too.
                GetTestsResultsCollector().RecordEndTimeNow();
                this.LogTestResults(GetTestsResultsCollector());
            }
            return result;
        }

        /// <summary>
        /// Writes a tagged stop marker, records the end time and logs the summary. Any exception in
        /// these steps is reduced to a single notification, so the caller never sees it.
        /// </summary>
        public void LogUserStop()
        {
            try
            {
                var testIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
                IntegrationTestsLoggingHelper.LogNotification(string.Empty);
                IntegrationTestsLoggingHelper.WriteStartTag("StopByUser", testIndex);
                IntegrationTestsLoggingHelper.WriteSectionMessage("!!! TESTS STOPPED BY USER ACTION !!!");
                IntegrationTestsLoggingHelper.WriteEndTag("StopByUser", testIndex);
                IntegrationTestsLoggingHelper.LogNotification(string.Empty);
                GetTestsResultsCollector().RecordEndTimeNow();
                this.LogTestResults(GetTestsResultsCollector());
            }
            catch (Exception)
            {
                IntegrationTestsLoggingHelper.LogNotification("Unable to get tests statistics.");
            }
        }

        private void LogAutomaticStopOnFirstError()
        {
            var testIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();
            IntegrationTestsLoggingHelper.LogNotification(string.Empty);
            IntegrationTestsLoggingHelper.WriteStartTag("StopOnFirstError", testIndex);
            IntegrationTestsLoggingHelper.WriteSectionMessage("!!! TESTS STOPPED ON FIRST ERROR !!!");
            IntegrationTestsLoggingHelper.WriteEndTag("StopOnFirstError", testIndex);
            IntegrationTestsLoggingHelper.LogNotification(string.Empty);
        }

        /// <summary>
        /// Elements whose names fail the whitelist are neither run nor marked. The assembly's start
        /// and end times are recorded under its name even when the loop breaks early.
        /// </summary>
        private bool RunAssemblyTests(AssemblyTests assemblyTests, RunOptions runOptions)
        {
            bool result = true;

            GetTestsResultsCollector().RecordAssemblyStartTimeNow(assemblyTests.TestAssemblyName);

            foreach (ITestElementExecution testElement in assemblyTests.TestsElements)
            {
                if (this.IsTestGroupWhitelisted(testElement.Name))
                {
                    testElement.Run();

                    // Only Failed turns the result false. Skipped, NotEligible and Unknown
                    // elements do not.
                    if (testElement.Status == TestElementStatus.Failed)
                    {
                        result = false;
                        if (runOptions.StopOnFirstError)
                        {
                            break;
                        }
                    }
                }
            }

            GetTestsResultsCollector().RecordAssemblyEndTimeNow(assemblyTests.TestAssemblyName);

            return result;
        }

        private void InitializeTestConfigurationFromFile(string configurationFilePath)
        {
            // Parse yields one TestAssemblyNode per assembly, and each node's Name is used as the
            // assembly path.
            var config = new TestConfiguration(configurationFilePath);
            var testTree = config.Parse();

            this.testAssembliesConfiguration = new List<TestAssemblyConfiguration>();
            foreach (TestAssemblyNode testAssemblyElement in testTree)
            {
                var testAssemblyFilePath = testAssemblyElement.Name;

                if (testAssemblyFilePath == null)
                {
                    throw new Exception("Cannot process TestAssembly element without Path attribute.");
                }

                // Each assembly has its own type, so C#, C++ and Python suites can share one file.
                var testSuiteType = TestConfiguration.DetermineTestSuiteType(testAssemblyFilePath);
                var newEntry = new TestAssemblyConfiguration
                {                    
                    TestSuiteType = testSuiteType,
                    Path = testAssemblyFilePath
                };

                switch (testSuiteType)
                {
                    case TestSuiteType.Python:
                        newEntry.PythonTestElements = GetPythonTestElements(testAssemblyElement);
                        break;

                    case TestSuiteType.CSharp:
                        newEntry.TestElements = GetDotNetTestElements(testAssemblyElement);
                        break;

                    case TestSuiteType.Cpp:
                        newEntry.TestElements = GetCppTestElements(testAssemblyElement);
                        // C++ entries keep their tree node for CppTestAssemblyExecutor, and
                        // sequence numbers are assigned through the node starting at 1.
                        newEntry.TestAssemblyNode = testAssemblyElement;
                        testAssemblyElement.AssignTestSequenceNumbers(1);
                        break;

                    case TestSuiteType.Unknown:
                    default:
                        // A path whose suite type cannot be determined aborts loading of the whole
                        // file, and the entries read before it are discarded with it.
                        throw new ArgumentOutOfRangeException("configurationFilePath");
                }

                this.testAssembliesConfiguration.Add(newEntry);
            }
        }

        private void InitializeTestConfigurationFromDirectory(string directoryPath)
        {
            // A directory becomes a single Python entry whose path is the directory itself. Each
            // test folder found below it is added as one element.
            var newEntry = new TestAssemblyConfiguration
            {
                Path = directoryPath,
                TestSuiteType = TestSuiteType.Python,
                PythonTestElements = new List<PythonTestData>()
            };

            this.testAssembliesConfiguration = new List<TestAssemblyConfiguration>() { newEntry };

            var testFolder = new DirectoryInfo(directoryPath);
            var folderSurveyer = new FolderSurveyer(testFolder);
            // FolderSurveyer, given the constructor options, decides which subfolders count. Each
            // chosen folder is added by its bare name, which CreatePythonTests later combines with
            // the directory path.
            var testsFolder = folderSurveyer.GetSubfolders(this.options);

            foreach (var folder in testsFolder)
            {
                var testElement = new PythonTestData(folder.Name);
                newEntry.PythonTestElements.Add(testElement);
            }
        }

        /// <summary>
        /// Builds a new list, so loading again replaces the previous set of tests instead of adding
        /// to it.
        /// </summary>
        private void CreateTests()
        {
            this.tests = new List<AssemblyTests>();

            foreach (var testAssemblyConfiguration in this.testAssembliesConfiguration)
            {
                switch (testAssemblyConfiguration.TestSuiteType)
                {                   
                    case TestSuiteType.Python:
                        this.CreatePythonTests(testAssemblyConfiguration);
                        break;

                    case TestSuiteType.CSharp:
                        this.CreateDotNetTests(testAssemblyConfiguration);
                        break;

                    case TestSuiteType.Cpp:
                        this.CreateCppTests(testAssemblyConfiguration);
                        break;

                    case TestSuiteType.Unknown:
                    default:
                        throw new ArgumentOutOfRangeException("TestSuiteType");
                }
            }
        }

        private void CreateCppTests(TestAssemblyConfiguration testAssemblyConfiguration)
        {
            var assemblyTests = new AssemblyTests(testAssemblyConfiguration.Path);

            IntegrationTestsLoggingHelper.LogNotification("Initializing " + assemblyTests.TestAssemblyName + "...");

            // The selected test filters are written one per line to a fixed file name in the temp
            // folder, and the file's path goes to the executor. The whole assembly becomes a
            // single executable element.
            var tempFileName = Path.Combine(Path.GetTempPath(), "BrimeTor.CppTestList.Temp.txt");
            File.WriteAllLines(tempFileName, testAssemblyConfiguration.TestElements);
            ITestElementExecution testElement = new CppTestAssemblyExecutor(this.options, testAssemblyConfiguration.Path, tempFileName, testAssemblyConfiguration.TestAssemblyNode);
            assemblyTests.TestsElements.Add(testElement);
            this.tests.Add(assemblyTests);
        }

        private void CreateDotNetTests(TestAssemblyConfiguration testAssemblyConfiguration)
        {
            var testAssembly = LoadTestAssembly(testAssemblyConfiguration.Path);

            // Ambiguity is checked before initialization, so an ambiguous assembly fails before
            // any of its initializers run.
            ReflectionHelper.AssertUnambiguousTestElementsInAssembly(testAssembly);

            // If any initializer returns false or throws, loading is aborted with an exception and
            // no later assembly is created.
            if (!this.InitTestAssembly(testAssembly))
            {
                throw new Exception("Failed to initialize test assembly " + testAssemblyConfiguration.Path);
            }
                       
            var assemblyTests = new AssemblyTests(testAssemblyConfiguration.Path);
            
            // Each configured name is turned into a wrapper in configuration order.
            // ReflectionHelper decides which type it maps to.
            foreach (var testElementName in testAssemblyConfiguration.TestElements)
            {
                var testElement = ReflectionHelper.CreateTestElement(this.options, testAssembly, testElementName);
                assemblyTests.TestsElements.Add(testElement);
            }

            this.tests.Add(assemblyTests);
        }

        private void CreatePythonTests(TestAssemblyConfiguration testAssemblyConfiguration)
        {
            var assemblyTests = new AssemblyTests(testAssemblyConfiguration.Path);
            IntegrationTestsLoggingHelper.LogNotification("Initializing " + assemblyTests.TestAssemblyName + "...");

            foreach (var testElementData in testAssemblyConfiguration.PythonTestElements)
            {
                // Once the run has been aborted, the remaining entries are not created, but the
                // assembly with the entries built so far is still added.
                if (TestsInterruptionWatcher.TestsAborted)
                {
                    break;
                }

                var testAssemblyDirectory = Path.Combine(testAssemblyConfiguration.Path, testElementData.RelativeLocation);

                // With no method name the whole folder runs as one element. Otherwise a single
                // method is addressed by its class, module and package.
                if (testElementData.MethodName == null)
                {
                    var pythonPackageTestElement = new PythonFolderTestExecutor(this.options, testAssemblyDirectory);
                    assemblyTests.TestsElements.Add(pythonPackageTestElement);
                }
                else
                {
                    var pythonTestElement = new PythonTestExecutor(
                        this.options,
                        testAssemblyDirectory,
                        testElementData.MethodName,
                        testElementData.ClassName,
                        testElementData.ModuleName,
                        testElementData.PackageName);
                    assemblyTests.TestsElements.Add(pythonTestElement);
                }
            }

            this.tests.Add(assemblyTests);
            IntegrationTestsLoggingHelper.LogNotification("Initialization succeeded.");
        }

        private static List<string> GetDotNetTestElements(TestAssemblyNode testAssemblyNode)
        {
            var result = new List<string>();

            foreach (var testTreeNode in testAssemblyNode)
            {
                result.Add(testTreeNode.Name);
            }

            return result;
        }

        /// <summary>
        /// Builds C++ test filters from the selection tree. A node with children that is not itself
        /// selected contributes only its selected children as "Node.Child", or, when some child is
        /// a group, whatever a recursive call returns, which has no parent prefix. A group node in
        /// any other case becomes "Node.*". Any other node becomes its TestSuite attribute plus its
        /// name, whatever its Selected value.
        /// </summary>
        private static List<string> GetCppTestElements(ITestTreeNode testTreeNode)
        {
            var result = new List<string>();

            foreach (var subNode in testTreeNode)
            {
                if (subNode.HasChildren && !subNode.Selected)
                {
                    // Example: suite Math, not selected, with leaf children Add (selected) and Sub
                    // (not) yields only "Math.Add". A selected group Io yields "Io.*".
                    result.AddRange(
                        !subNode.GetChildren().Any(child => child.IsGroupNode())
                                ? subNode.GetChildren().Where(child => child.Selected)
                                    .Select(child => $"{subNode.Name}.{child.Name}")
                                : GetCppTestElements(subNode));
                }
                else if (subNode.IsGroupNode())
                {
                    result.Add($"{subNode.Name}.*");
                }
                else
                {
                    result.Add($"{subNode.Attribute("TestSuite")}.{subNode.Name}");
                }
            }

            return result;
        }

        private static List<PythonTestData> GetPythonTestElements(TestAssemblyNode testAssemblyElement)
        {
            var result = new List<PythonTestData>();

            foreach (var testTreeNode in testAssemblyElement)
            {
                // RelativeLocation is the only required field here. A null MethodName is allowed
                // and means the whole folder runs as one element in CreatePythonTests.
                var testData = new PythonTestData(testTreeNode);

                if (testData.RelativeLocation == null)
                {
                    throw new Exception("Cannot process TestElement element without RelativeLocation attribute.");
                }

                result.Add(testData);
            }

            return result;
        }

        private static Assembly LoadTestAssembly(string path)
        {
            // The assembly is loaded through the AssemblyName read from the file, not by passing
            // the file path to a load-from call.
            AssemblyName assemblyName = AssemblyName.GetAssemblyName(path);
            return Assembly.Load(assemblyName);
        }

        private void LogTestResults(TestsResultsCollector resultsCollector)
        {
            // The summary draws a fresh index so that its start and end tags match.
            var testIndex = ServiceLocator.Current.GetInstance<TestIndexProvider>().GetNewIndex();

            IntegrationTestsLoggingHelper.WriteStartTag("TestsSummary", testIndex);
            IntegrationTestsLoggingHelper.WriteSeparatorLine();

            IntegrationTestsLoggingHelper.LogNotification("TEST-SET 'Integration tests'");
            // GetGlobalTestsStatistics is called again for each line instead of once for the whole
            // summary.
            IntegrationTestsLoggingHelper.LogNotification($"Tests count: {resultsCollector.GetGlobalTestsStatistics().TestsCount}");
            IntegrationTestsLoggingHelper.LogNotification($"Tests succeeded: {resultsCollector.GetGlobalTestsStatistics().TestsSucceeded}");
            IntegrationTestsLoggingHelper.LogNotification($"Tests failed: {resultsCollector.GetGlobalTestsStatistics().TestsFailed}");
            IntegrationTestsLoggingHelper.LogNotification($"Tests not eligible: {resultsCollector.GetGlobalTestsStatistics().TestsNotEligible}");
            IntegrationTestsLoggingHelper.LogNotification($"Tests skipped: {resultsCollector.GetGlobalTestsStatistics().TestsSkipped}");
            IntegrationTestsLoggingHelper.LogNotification($"TotalTime: {resultsCollector.GetGlobalTestsStatistics().TotalTime}");

            IntegrationTestsLoggingHelper.WriteEndTag("TestsSummary", testIndex);
        }

        private static TestsResultsCollector GetTestsResultsCollector()
        {
            return ServiceLocator.Current.GetInstance<TestsResultsCollector>();
        }

        private bool InitTestAssembly(Assembly assembly)
        {
            IntegrationTestsLoggingHelper.LogNotification("Initializing " + assembly.GetName().Name + "...");
            // Each type assignable to ITestAssemblyBase is created and its Initialize method is
            // invoked with no arguments. The result is cast to bool.
            IEnumerable<Type> initializerClasses = assembly.GetTypes().Where(type => typeof(ITestAssemblyBase).IsAssignableFrom(type));

            foreach (Type testInitializer in initializerClasses)
            {
                // First throws if a type has no public method named Initialize. Because that
                // lookup sits outside the try, the exception propagates instead of turning into a
                // false result.
                var initMethodRef = testInitializer.GetMethods().First(prop => prop.Name == "Initialize");
                try
                {
                    object instance = System.Activator.CreateInstance(testInitializer);
                    bool result = (bool)initMethodRef.Invoke(instance, null);

                    if (!result)
                    {
                        IntegrationTestsLoggingHelper.LogError("Initialization of test assembly failed");
                        // The first failing initializer ends the loop, so the initializers after
                        // it never run.
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    IntegrationTestsLoggingHelper.LogError("Initialization of test assembly failed", ex);
                    return false;
                }
            }

            IntegrationTestsLoggingHelper.LogNotification("Initialization succeeded.");
            return true;
        }

        /// <summary>
        /// Without a whitelist every element runs. A whitelist entry matches on the exact name or
        /// when it starts with the group name plus a dot, so "Net.Ping" runs the whole group "Net"
        /// but not "Network".
        /// </summary>
        private bool IsTestGroupWhitelisted(string testGroupName)
        {
            if (this.options.WhitelistedTestGroups == null) return true;

            foreach (var whitelistedTestName in this.options.WhitelistedTestGroups)
            {
                if (whitelistedTestName == testGroupName || whitelistedTestName.StartsWith($"{testGroupName}.")) return true;
            }

            return false;
        }
    }
}
