/*
 * Runs the reporter's entry point by reflection on a run folder and a baseline folder, each
 * holding one log, plus a memo file. Each log's file name carries the system and version. The memo
 * file nests a group-and-test line, then a system-and-version line, then a note. The Home test
 * fails in the run log and passes in the baseline. The tests check the HTML summary with its memos
 * and its trend against the baseline, the CSV summary, and exit code 1 for bad arguments.
 */
using System;
using System.IO;
using System.Reflection;
using NUnit.Framework;

namespace BrimeTor.TestsReporter.Tests
{
	/// <summary>
	/// Runs the program's Main on hand-made logs in the format of IntegrationTestsLoggingHelper.
	/// </summary>
	[TestFixture]
	public class TestsReporterTests
	{
		/// <summary>
		/// {0} is Home's final status, filled in by string.Format in SetUp. The template has no
		/// other braces, so formatting changes only that status.
		/// </summary>
		private const string Log =
@"2024-11-20 10:00:00.050: Starting Group 'Stage'
2024-11-20 10:00:00.100: Starting Test 'MoveTo'
2024-11-20 10:00:02.000: Test 'MoveTo' Finished: Passed
2024-11-20 10:00:02.100: Starting Test 'Home'
2024-11-20 10:00:03.000: Error: Value cannot be null
2024-11-20 10:00:04.000: Test 'Home' Finished: {0}
2024-11-20 10:00:05.000: Group 'Stage' Finished: Failed
";

		private string folder;

		[SetUp]
		public void SetUp()
		{
			folder = Path.Combine(Path.GetTempPath(), "TestsReporterTests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(folder, "run"));
			Directory.CreateDirectory(Path.Combine(folder, "baseline"));
			// The "Titan" and "5.29.0" parts of the file name become the column heading "Titan
			// 5.29.0" checked in the HTML.
			File.WriteAllText(Path.Combine(folder, "run", "TEM_Titan_5.29.0_Failed.txt"), string.Format(Log, "Failed"));
			File.WriteAllText(Path.Combine(folder, "baseline", "TEM_Titan_5.29.0_Succeeded.txt"), string.Format(Log, "Passed"));
			// Indentation nests the memo: four spaces for the system and version and eight for the
			// note, which applies to Stage.Home on Titan 5.29.0.
			File.WriteAllText(Path.Combine(folder, "memos.txt"), "Stage.Home\n    Titan 5.29.0\n        Known issue BUG-12\n");
		}

		[TearDown]
		public void TearDown()
		{
			Directory.Delete(folder, true);
		}

		private static int RunMain(params string[] args)
		{
			// The reporter is loaded by assembly name. EntryPoint is its Main, and the int it
			// returns is the exit code.
			return (int)Assembly.Load("BrimeTor.TestsReporter").EntryPoint.Invoke(null, new object[] { args });
		}

		[Test]
		public void Main_Html_WritesResultsWithMemoAndTrend()
		{
			var exitCode = RunMain(Path.Combine(folder, "run"), "-MemoPath", Path.Combine(folder, "memos.txt"), "-CompareWith", Path.Combine(folder, "baseline"));

			Assert.That(exitCode, Is.EqualTo(0));
			var html = File.ReadAllText(Path.Combine(folder, "run", "SummaryCompared.html"));
			Assert.That(html, Does.Contain("<th>Titan 5.29.0</th>"));
			// Home passed in the baseline and fails here, so its cell reads Worsening and carries
			// the memo. A test that passed in both runs is marked Unchanged.
			Assert.That(html, Does.Contain("FailedBad (Worsening)<br/><i>Known issue BUG-12</i>"));
			Assert.That(html, Does.Contain("class=\"Passed Unchanged\""));
		}

		[Test]
		public void Main_Html_MatchesTheMemoLogPatternAsARegularExpression()
		{
			// The quoted line is used as a regular expression. "Value cannot be .*" matches the
			// run log's Error line, so the note below it is attached.
			File.WriteAllText(Path.Combine(folder, "memos.txt"), "Stage.Home\n    Titan 5.29.0\n        \"Value cannot be .*\"\n        Known issue BUG-12\n");

			RunMain(Path.Combine(folder, "run"), "-MemoPath", Path.Combine(folder, "memos.txt"));

			Assert.That(File.ReadAllText(Path.Combine(folder, "run", "Summary.html")), Does.Contain("<i>Known issue BUG-12</i>"));
		}

		[Test]
		public void Main_Csv_WritesOneLinePerTest()
		{
			var exitCode = RunMain(Path.Combine(folder, "run"), "-Format", "Csv");

			Assert.That(exitCode, Is.EqualTo(0));
			var lines = File.ReadAllLines(Path.Combine(folder, "run", "Summary.csv"));
			Assert.That(lines, Has.Length.EqualTo(2));
			// The row starts with a quote and joins the test, the system and version, the status
			// and the error text with semicolons.
			Assert.That(lines[1], Does.StartWith("\"Home;Titan 5.29.0;FailedBad;Error: Value cannot be null;"));
		}

		[Test]
		public void Main_ArgumentErrors_ReturnOne()
		{
			// A call with no arguments, and CSV output combined with a baseline, are both argument
			// errors that return 1.
			Assert.That(RunMain(), Is.EqualTo(1));
			Assert.That(RunMain(Path.Combine(folder, "run"), "-Format", "Csv", "-CompareWith", Path.Combine(folder, "baseline")), Is.EqualTo(1));
		}
	}
}
