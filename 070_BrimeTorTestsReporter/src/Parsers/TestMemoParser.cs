/*
 * Loads memo files into a flat list of records and attaches the first matching memo to each failed
 * test. ParseMemoFile reads a layout based on indentation: an unindented line lists tests, a
 * four-space line lists systems, an eight-space line in quotes holds a log regex, and other
 * eight-space lines are memo text. StoreMemo turns each collected block into one record per test
 * and system pair. Initialize must run before FillTestMemo, and records keep file order, so
 * earlier entries win.
 */
namespace BrimeTor.TestsReporter.Parsers
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using BrimeTor.TestsReporter.Model;
    using BrimeTor.TestsReporter.Tools;

    public class TestMemoParser
    {
        /// <summary>
        /// Filled only by StoreMemo, in file and line order; that order decides which memo a test
        /// gets.
        /// </summary>
        List<MemoRecord> memos = new List<MemoRecord>();

        public void Initialize(List<string> memoFilePaths)
        {
            // An empty path list also skips the count message.
            if (memoFilePaths.Count == 0)
            {
                return;
            }

            foreach (var memoFilePath in memoFilePaths)
            {
                ParseMemoFile(memoFilePath);
            }

            Console.WriteLine("Found " + memos.Count + " test memos");
        }

        /// <summary>
        /// Only Failed, FailedBad and ServerCrash tests can get a memo. Every other test, and a
        /// failed test with no match, gets an empty string, so a memo set earlier is always
        /// overwritten.
        /// </summary>
        public void FillTestMemo(SystemData system, TestData test)
        {
            if (test.HasFailed)
            {
                foreach (var memo in memos)
                {
                    // If there is no test group name, the testname applies to all test groups.
                    // If a test group name is specified, it must match!
                    if (memo.TestGroup.Length > 0 && memo.TestGroup != test.Group)
                    {
                        continue;
                    }

                    var matches = false;
                    // Wildcards apply when either mask holds '*', and then both names go through
                    // StringTools.WildCompare case-insensitively. Otherwise both must be equal
                    // exactly, case included, and a '?' without a '*' is a literal character.
                    if (memo.TestName.Contains('*') || memo.SystemNameWithVersion.Contains('*'))
                    {
                        if (StringTools.WildCompare(test.Name, memo.TestName, true) && StringTools.WildCompare(system.NameWithVersion, memo.SystemNameWithVersion, true))
                        {
                            matches = true;
                        }
                    }
                    else
                    {
                        if (test.Name == memo.TestName && system.NameWithVersion == memo.SystemNameWithVersion)
                        {
                            matches = true;
                        }
                    }
                    
                    if (matches)
                    {
                        // Even if name and system match, we check if the log also matches, if there is a regex present.
                        var logMatches = memo.RegEx.Length == 0 || Regex.IsMatch(test.Log, memo.RegEx);
                        // The regex is unanchored and case-sensitive, so it only has to occur
                        // somewhere in the log that FilterTestLog already shortened.
                        if(logMatches)
                        {
                            test.Memo = memo.Memo;
                            return;
                        }
                    }
                }
            }
            test.Memo = "";
        }

        /// <summary>
        /// Example: the lines 'A.T1, T2', '    Sys 1.0', '        "timeout"' and '        Known
        /// issue' yield two records for Sys 1.0, T1 in group A and T2 in no group, both with that
        /// regex and memo.
        /// </summary>
        void ParseMemoFile(string memoFilePath)
        {
            if (!File.Exists(memoFilePath))
            {
                throw new Exception("Test memos not found at " + memoFilePath);
            }

            var reader = new StreamReader(memoFilePath);
            string line;
            var tests = "";
            var systems = "";
            var regEx = "";
            var memo = "";
            while ((line = reader.ReadLine()) != null)
            {
                // Blank lines and lines starting with '#' are skipped. The eight-space checks come
                // before the four-space one because an eight-space line also starts with four
                // spaces. Lines indented with tabs or other widths match no branch and are
                // ignored.
                if (!string.IsNullOrWhiteSpace(line) && !line.StartsWith("#"))
                {
                    // Each new test line flushes the previous block and clears all state, so
                    // systems never carry over to the next tests.
                    if (!char.IsWhiteSpace(line[0]))
                    {
                        this.StoreMemo(tests, systems, regEx, memo);
                        tests = line;
                        systems = "";
                        memo = "";
                        regEx = "";
                    }
                    else if (line.StartsWith("        \""))
                    {
                        // A second regex under the same systems flushes the first regex together
                        // with its memo. The first regex flushes nothing, so memo text already
                        // collected stays with it.
                        if (regEx.Length > 0)
                        {
                            this.StoreMemo(tests, systems, regEx, memo);
                            memo = "";
                        }
                        // Surrounding spaces, tabs and both kinds of quotes are trimmed off.
                        regEx = line.Trim(" \t'\"".ToCharArray());
                    }
                    else if (line.StartsWith("        "))
                    {
                        if (memo.Length > 0)
                        {
                            // Memo lines are joined with CRLF and lose only their leading spaces.
                            memo += "\r\n";
                        }
                        memo += line.TrimStart(' ');
                    }
                    else if (line.StartsWith("    "))
                    {
                        // A systems line flushes and clears the memo and regex but keeps the
                        // tests, so several system lines can follow one test line.
                        this.StoreMemo(tests, systems, regEx, memo);
                        systems = line;
                        memo = "";
                        regEx = "";
                    }
                }
            }
            // Flushes the last block at the end of the file.
            this.StoreMemo(tests, systems, regEx, memo);
        }

        private void StoreMemo(string tests, string systems, string regEx, string memo)
        {
            // Blocks missing tests, systems or memo text add nothing, which also makes the flush
            // calls on the empty starting state harmless.
            if (tests.Length == 0 || systems.Length == 0 || memo.Length == 0)
            {
                return;
            }

            // Each comma-separated test is paired with each comma-separated system, so 2 tests and
            // 3 systems give 6 records sharing the same regex and memo.
            var arTests = tests.Split(',');
            var arSystems = systems.Split(',');

            foreach (var testQualified in arTests)
            {
                foreach (var system in arSystems)
                {
                    // Trimming ';' lets list items end with a semicolon.
                    var testNameQualified = testQualified.Trim("\r\n ;\t".ToCharArray());
                    string testName, testGroup;
                    SplitTestNameAndGroup(testNameQualified, out testName, out testGroup);
                    var sytemNameWithVersion = system.Trim("\r\n ;\t".ToCharArray());

                    if (testName.Length == 0 || sytemNameWithVersion.Length == 0) continue;

                    MemoRecord memoRecord = new MemoRecord
                    {
                        TestName = testName,
                        TestGroup = testGroup,
                        SystemNameWithVersion = sytemNameWithVersion,
                        RegEx = regEx,
                        Memo = memo
                    };

                    memos.Add(memoRecord);
                }
            }
        }

        /// <summary>
        /// Splits at the last dot, so A.B.T1 gives group A.B and name T1, matching the dotted group
        /// that TestOutputParser builds. With no dot the group is empty, which FillTestMemo treats
        /// as matching any group.
        /// </summary>
        private void SplitTestNameAndGroup(string qualifiedTestName, out string testName, out string testGroup)
        {
            var posLastDot = qualifiedTestName.LastIndexOf('.');
            if (posLastDot == -1)
            {
                testName = qualifiedTestName;
                testGroup = "";
                return;
            }
            testName = qualifiedTestName.Substring(posLastDot + 1);
            testGroup = qualifiedTestName.Substring(0, posLastDot);
        }
    }
}
