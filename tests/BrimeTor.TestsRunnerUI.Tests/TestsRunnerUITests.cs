/*
 * Exercises the TestsRunnerUI's test tree, configuration saving, runner output parsing and file
 * watching without a window. All of it runs on one config.xml written once per fixture. A fresh
 * TreeOverviewViewModel is loaded before each test, so selections, filters and states do not carry
 * from one test to the next. The tree nests the assembly, then the group, then the tests, and the
 * Test helper walks it. Marker lines in the runner's format are parsed into an identifier and a
 * status and applied to the tree. The watcher tests append to files in the same folder and poll
 * for the raised lines.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.TestsRunnerUI.FileIO;
using BrimeTor.TestsRunnerUI.TreeOverview;
using BrimeTor.TestsRunnerUI.TreeOverview.Items;
using NUnit.Framework;

namespace BrimeTor.TestsRunnerUI.Tests
{
    /// <summary>
    /// Drives the window-free classes of the TestsRunnerUI the way MainWindowViewModel does, on a
    /// configuration written here: the test tree, the configuration it saves, and runner output lines.
    /// </summary>
    [TestFixture]
    public class TestsRunnerUITests
    {
        private string folder;
        private string suitePath;
        private TreeOverviewViewModel treeOverview;

        [OneTimeSetUp]
        public void WriteConfiguration()
        {
            folder = Path.Combine(Path.GetTempPath(), "TestsRunnerUITests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Neither a dll nor an exe, so the tree is read from the XML alone.
            suitePath = Path.Combine(folder, "sample_tests");
            // The path is written into the XML but no file is created there.
            File.WriteAllText(Path.Combine(folder, "config.xml"), $@"<TestAssemblies><TestAssembly Path=""{suitePath}"">
  <TestElement Name=""SampleGroup""><TestElement Name=""PassingTest""/><TestElement Name=""FailingTest""/><TestElement Name=""SkippedTest""/></TestElement>
</TestAssembly></TestAssemblies>");
        }

        [OneTimeTearDown]
        public void DeleteFolder()
        {
            Directory.Delete(folder, true);
        }

        [SetUp]
        public void LoadTree()
        {
            treeOverview = new TreeOverviewViewModel(Path.Combine(folder, "config.xml"));
        }

        [Test]
        public void ConfigurationFile_WritesOnlyTheChosenTests()
        {
            // Unchecking one test leaves two chosen tests. The saved file lists them directly
            // under the assembly, without the group element.
            Test("FailingTest").IsSelected = false;
            string chosenTestsFile = Path.Combine(folder, "chosen.xml");

            treeOverview.SaveTreeOverviewToConfigurationFile(chosenTestsFile, false);

            var assembly = XDocument.Load(chosenTestsFile).Root.Element("TestAssembly");
            Assert.That(assembly.Attribute("Path").Value, Is.EqualTo(suitePath));
            Assert.That(assembly.Elements("TestElement").Select(element => element.Attribute("Name").Value), Is.EqualTo(new[] { "PassingTest", "SkippedTest" }));
        }

        [Test]
        public void OutputFileParser_SetsEachTestStatusFromTheRunnerOutput()
        {
            // SetIndexOrder runs before any state is applied. The lines below carry index 00001
            // for the group and 00002 to 00004 for its tests.
            treeOverview.SetIndexOrder();

            bool summaryEndFound = false;
            foreach (string line in new[] { "@<<00002:TST:PassingTest@:Passed", "@<<00003:TST:FailingTest@:Failed",
                "@<<00004:TST:SkippedTest@:Skipped", "@<<00001:GRP:SampleGroup@:Failed", "@<<00005:AUX:TestsSummary@" })
            {
                // Each line is checked for the summary end marker, and separately for a test or
                // group result that is applied to the tree.
                summaryEndFound |= OutputFileParser.TryParseTextLineForSummaryEnd(line);
                if (OutputFileParser.TryParseTextLineForTestElementResult(line, out KeyValuePair<TestElementIdentifier, TestElementStatus>? result))
                {
                    treeOverview.RefreshTreeElementState(result.Value.Key, result.Value.Value);
                }
            }

            Assert.That(summaryEndFound, Is.True);
            Assert.That(Test("PassingTest").State, Is.EqualTo(TestElementStatus.Passed));
            Assert.That(Test("FailingTest").State, Is.EqualTo(TestElementStatus.Failed));
            Assert.That(Test("SkippedTest").State, Is.EqualTo(TestElementStatus.Skipped));
            // The group takes its state from its own GRP line, Failed.
            Assert.That(treeOverview.Members[0].Members[0].State, Is.EqualTo(TestElementStatus.Failed));
            var statistics = treeOverview.TestResultsTreeItemStatistics;
            // The statistics count tests only, one of each status. If the failed group were
            // counted, the failed count would be 2.
            Assert.That(new[] { statistics.PassedTestsCount, statistics.FailedTestsCount, statistics.SkippedTestsCount }, Is.EqualTo(new[] { 1, 1, 1 }));
        }

        [Test]
        public void Selection_CascadesToMembersAndMakesAPartlySelectedGroupIndeterminate()
        {
            // When nothing else is selected, selecting one test makes the group's IsSelected null,
            // the indeterminate state.
            treeOverview.UnSelectAllTreeItems();
            Test("PassingTest").IsSelected = true;

            Assert.That(treeOverview.Members[0].Members[0].IsSelected, Is.Null);
            Assert.That(treeOverview.TestResultsTreeItemStatistics.SelectedTestsCount, Is.EqualTo(1));

            // Setting the group to true selects all three of its tests.
            treeOverview.Members[0].Members[0].IsSelected = true;

            Assert.That(Test("SkippedTest").IsSelected, Is.True);
            Assert.That(treeOverview.TestResultsTreeItemStatistics.SelectedTestsCount, Is.EqualTo(3));
        }

        [Test]
        public void Filter_HidesOtherTestsAndSelectAllTakesOnlyTheShownOnes()
        {
            treeOverview.UnSelectAllTreeItems();

            // Lower-case "fail" matches FailingTest, so filtering ignores case. SelectAll then
            // selects only the test that is shown.
            treeOverview.FilterMembers("fail");
            treeOverview.SelectAllTreeItems();

            Assert.That(Test("FailingTest").VisibleChildOrSelf, Is.True);
            Assert.That(Test("PassingTest").VisibleChildOrSelf, Is.False);
            Assert.That(treeOverview.TestResultsTreeItemStatistics.SelectedTestsCount, Is.EqualTo(1));
        }

        [Test]
        public void TextFileWatcher_RaisesAnEventForEachAppendedLine()
        {
            string fileName = "watched.txt";
            File.WriteAllText(Path.Combine(folder, fileName), string.Empty);
            var lines = new List<string>();
            var watcher = new TextFileWatcher();
            // The list is locked inside the handler because LineAdded is raised by the watcher,
            // not by the test's own loop.
            watcher.LineAdded += (sender, e) => { lock (lines) { lines.Add(e.LineAdded); } };
            watcher.Start(folder, fileName);

            File.AppendAllText(Path.Combine(folder, fileName), "first\nsecond\n");
            var stopwatch = Stopwatch.StartNew();
            // The loop polls every 50 ms for up to 10 seconds until both lines have arrived.
            while (lines.Count < 2 && stopwatch.Elapsed < TimeSpan.FromSeconds(10))
            {
                Thread.Sleep(50);
            }
            watcher.Stop();

            Assert.That(lines, Is.EqualTo(new[] { "first", "second" }));
        }

        [Test]
        public void TextFileWatcher_RaisesALineWrittenInTwoPartsOnceWhole()
        {
            string fileName = "halves.txt";
            File.WriteAllText(Path.Combine(folder, fileName), string.Empty);
            var lines = new List<string>();
            var watcher = new TextFileWatcher();
            watcher.LineAdded += (sender, e) => { lock (lines) { lines.Add(e.LineAdded); } };
            watcher.Start(folder, fileName);

            // The second line has no newline yet, so only "first" is expected until the rest is
            // appended.
            File.AppendAllText(Path.Combine(folder, fileName), "first\n@<<00002:TST:Pass");
            var stopwatch = Stopwatch.StartNew();
            while (lines.Count < 1 && stopwatch.Elapsed < TimeSpan.FromSeconds(10))
            {
                Thread.Sleep(50);
            }
            // The half line stays unraised during this pause. The final check shows that it is
            // raised only once, and whole.
            Thread.Sleep(500);
            File.AppendAllText(Path.Combine(folder, fileName), "ingTest@:Passed\n");
            // This deadline counts on the same stopwatch, so the twenty seconds cover both waits.
            while (lines.Count < 2 && stopwatch.Elapsed < TimeSpan.FromSeconds(20))
            {
                Thread.Sleep(50);
            }
            watcher.Stop();

            Assert.That(lines, Is.EqualTo(new[] { "first", "@<<00002:TST:PassingTest@:Passed" }));
        }

        private TreeItemBaseViewModel Test(string name)
        {
            // Single throws if no test, or more than one test, has that class name.
            return treeOverview.Members[0].Members[0].Members.Single(member => member.Identifier.TestElementClassName == name);
        }
    }
}
