/*
 * Turns one test-result text file into a SystemData. The system name and version come from the
 * file name, and the tests come from a single pass over the lines that keeps open groups as a
 * stack and tracks the current test by its start and end markers. Each finished test gets its
 * result from DetermineTestResult, a trimmed log from FilterTestLog, and times read from its start
 * and end lines. Before the first group, only the two set-up failure messages matter; either one
 * stops parsing.
 */
namespace BrimeTor.TestsReporter.Parsers
{
    using BrimeTor.TestsReporter.Generators;
    using BrimeTor.TestsReporter.Model;
    using BrimeTor.TestsReporter.Tools;
    using System;  
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Version = System.Version;

    public class TestOutputParser
    {
        /// <summary>
        /// Lines are checked in a fixed order: group start, then failures before any group, group
        /// end, test start, and only then log collection. As a result, group and test start lines
        /// never land in a test's log, while the end line of a test does.
        /// </summary>
        public SystemData ParseFile(string pathTestResultFile)
        {
            var system = new SystemData();

            ParseSystemSpecificsFromFileName(pathTestResultFile, out system.Name, out system.Version);

            string line;

            string testName = "";
            // Stack of open group names. The test's Group is these joined with dots, so groups A
            // then B give A.B, the same dotted form the memo parser splits at its last dot.
            var testGroups = new List<string>();
            var testLog = new StringBuilder(1000);
            var groupStarter = ": Starting Group '";
            // Empty whenever no group is open. That case never reaches the group-end check,
            // because the empty-stack branch continues first, and an empty marker would match
            // every line.
            var groupEndMarker = "";
            var testStarter = ": Starting Test '";
            var testEndMarker = "";
            // Set from each test start line and copied into the test when its end line arrives.
            DateTime? timeMarker = null;

            StreamReader streamReader = new StreamReader(pathTestResultFile);

            while ((line = streamReader.ReadLine()) != null)
            {
                var posGroupStarter = line.IndexOf(groupStarter);
                if (posGroupStarter != -1)
                {
                    // The name runs from just after the opening quote to the line's last
                    // character, which is dropped, so a line ending ": Starting Group 'G1'" yields
                    // G1.
                    var groupName = line.Substring(posGroupStarter + groupStarter.Length, line.Length - posGroupStarter - groupStarter.Length - 1);
                    testGroups.Add(groupName);
                    groupEndMarker = ": Group '" + groupName + "' Finished:";
                    continue;
                }

                // Until a group has opened, only the two set-up failure messages are looked for.
                // Either one flags the system and ends parsing, leaving Tests empty.
                if (testGroups.Count == 0)
                {
                    if (line.Contains("An error occurred in test initialization."))
                    {
                        system.TestsInitializationFailed = true;
                        break;
                    }
                    if (line.Contains("An error occurred during test execution."))
                    {
                        system.TestsExecutionFailed = true;
                        break;
                    }
                    continue;
                }


                var posGroupEnd = line.IndexOf(groupEndMarker);
                if (posGroupEnd != -1)
                {
                    var indexOfLastGroup = testGroups.Count - 1;
                    testGroups.RemoveAt(indexOfLastGroup);
                    // After RemoveAt, the new top of the stack has index indexOfLastGroup - 1, so
                    // with groups A and B open and B finishing, the marker switches to A's.
                    groupEndMarker = (testGroups.Count == 0) ? "" : ": Group '" + testGroups[indexOfLastGroup - 1] + "' Finished:";
                    continue;
                }

                var posTestStarter = line.IndexOf(testStarter);
                if (posTestStarter != -1)
                {
                    // A new test start discards any log left from a test that started but never
                    // reached its end marker.
                    testLog.Clear();
                    testName = line.Substring(posTestStarter + testStarter.Length, line.Length - posTestStarter - testStarter.Length - 1);
                    testEndMarker = ": Test '" + testName + "' Finished: ";
                    timeMarker = this.ParseTimeMark(line);
                    continue;
                }

                // Without a current test the end marker is empty, and IndexOf with an empty string
                // returns 0, so this guard keeps stray lines from being logged or creating a test.
                if (testName.Length == 0)
                {
                    continue;
                }

                testLog.AppendLine(line);
                var posTestEnd = line.IndexOf(testEndMarker);
                if (posTestEnd != -1)
                {
                    TestData test = new TestData();
                    test.Group = string.Join(".", testGroups);
                    test.Name = testName;
                    // The status is everything after the end marker, such as Passed or Failed; any
                    // value DetermineTestResult does not handle makes it throw.
                    var result = line.Substring(posTestEnd + testEndMarker.Length, line.Length - posTestEnd - testEndMarker.Length);
                    var resultLog = testLog.ToString();
                    // DetermineTestResult gets the full log, so its message searches also see the
                    // text that FilterTestLog cuts away afterwards.
                    test.Result = DetermineTestResult(result, resultLog);
                    test.Log = FilterTestLog(resultLog);

                    if (timeMarker != null)
                    {
                        test.TimeStart = timeMarker;
                        test.TimeEnd = ParseTimeMark(line);
                        // The end time is read from the end line itself, and both marks drop
                        // milliseconds, so durations are whole seconds.
                        test.Duration = test.TimeEnd - test.TimeStart;
                    }

                    testName = "";
                    testEndMarker = "";
                    system.Tests.Add(test);
                }
            }

            return system;
        }

        //2021-05-18 12:49:08.601: Starting Group 'IPOptimizingAcqIntegration'...

        private DateTime ParseTimeMark(string line)
        {
            // Reads fixed positions of a yyyy-MM-dd HH:mm:ss prefix (year at 0, month at 5, day at
            // 8, hour at 11, minute at 14, second at 17) and ignores everything after the seconds.
            // A shorter line or a different layout makes Substring or int.Parse throw.
            var year = line.Substring(0, 4);
            var month = line.Substring(5, 2);
            var day = line.Substring(8, 2);
            var hour = line.Substring(11, 2);
            var minute = line.Substring(14, 2);
            var second = line.Substring(17, 2);

            var timeMarker = new DateTime(int.Parse(year), int.Parse(month), int.Parse(day), int.Parse(hour), int.Parse(minute), int.Parse(second));
            return timeMarker;
        }

        /// <summary>
        /// Example: SEM_Foo_G4_1.2.3_Failed.txt loses its extension, the _Failed suffix and the
        /// SEM_ prefix, leaving Foo_G4_1.2.3. G4 is skipped, 1.2.3 parses as the version, and Foo
        /// becomes the name. Prefixes are removed one after another, case-insensitively, so stacked
        /// prefixes in this order are all removed.
        /// </summary>
        void ParseSystemSpecificsFromFileName(string pathTestResultFile, out string name, out Version version)
        {
            var fileName = Path.GetFileNameWithoutExtension(pathTestResultFile);
            fileName = StringTools.RemoveSuffix(fileName, "_Succeeded");
            fileName = StringTools.RemoveSuffix(fileName, "_Failed");
            fileName = StringTools.RemovePrefix(fileName, "SDB_");
            fileName = StringTools.RemovePrefix(fileName, "SEM_");
            fileName = StringTools.RemovePrefix(fileName, "TEM_");
            fileName = StringTools.RemovePrefix(fileName, "ASTTEM_");
            fileName = StringTools.RemovePrefix(fileName, "XT_");
            var parts = fileName.Split('_');

            name = "";
            version = null;
            // Parts are compared whole and case-sensitively, so g4 or G4x would become part of the
            // name.
            var ignoreParts = new [] { "G2", "G2.1", "A2", "DX4", "G4", "S", "CZ" };
            foreach (string part in parts)
            {
                if (StringTools.IsStringInSet(part, ignoreParts))
                {
                    continue; // Ignore parts, since they are not important when reporting.
                }

                Version ver;
                // Version.TryParse needs at least major.minor, so a bare number such as 5 becomes
                // part of the name; when several parts parse, the last one wins.
                if (Version.TryParse(part, out ver))
                {
                    version = ver;
                }
                else
                {
                    name += (" " + part);
                }
            }

            // No version means an offline run. The placeholder 99.9.9 is what
            // SystemData.NameWithVersion recognises, and it sorts these systems after those with a
            // lower major version. The name is rebuilt as Offline plus the first part containing
            // Win, if there is one.
            if (version == null)
            {
                version = new Version("99.9.9");
                name = "Offline";
                var offlineSystemName = parts.FirstOrDefault(p => p.Contains("Win"));
                if (offlineSystemName != null)
                {
                    name += " " + offlineSystemName;
                }
            }

            name = name.Trim(' ');
        }

        /// <summary>
        /// The checks run in order and the first hit wins. A Failed log containing 'not
        /// implemented' becomes NotImplemented even if it also holds a crash or bad-failure
        /// message, and a crash message beats a bad one. string.Contains matches ordinally and
        /// case-sensitively.
        /// </summary>
        TestResult DetermineTestResult(string resultFromLog, string testLog)
        {
            if (resultFromLog == "Passed")
            {
                return TestResult.Passed;
            }
            if(resultFromLog == "NotEligible" || resultFromLog == "Skipped")
            {
                return TestResult.Skipped;
            }
            if (resultFromLog == "Failed")
            {
                // For some tests we are using custom methods to print additional Not Implemented message, so we can detect it here:
                if (testLog.Contains("not implemented"))
                {
                    return TestResult.NotImplemented;
                }

                // Certain errors indicate problems with the test server. Retrying the test may help in those cases, so we want to know them separately:
                var serverCrashMessages = new string[] {"0x800706BE","0x800706BA","Re-entrant caching of", 
                                                        "CoCreateInstance({", "No such interface supported", "# Ladder", 
                                                        "ChangeReceiver handler failed" };
                foreach (var message in serverCrashMessages)
                {
                    if (testLog.Contains(message))
                    {
                        return TestResult.ServerCrash;
                    }
                }

                // Also, some kind of bad test failures are interesting:
                var badMessages = new string[] {"Object reference not set to an instance of an object", 
                                                "Method was not implemented in the derived class",
                                                "Could not load type","0x80070005",
                                                "Exception has been thrown by the target of an invocation", 
                                                "Object  does not exist", "Cannot create image data source for beam",
                                                "Positioning is not supported on this tool", "index out of range",
                                                "Value cannot be null", "from AliasList"};
                foreach (var message in badMessages)
                {
                    if (testLog.Contains(message))
                    {
                        return TestResult.FailedBad;
                    }
                }

                return TestResult.Failed;
            }

            // Any other status, including one with trailing text, stops parsing of the whole file
            // with an exception.
            throw new Exception("Error parsing test result file (3)");
        }

        /// <summary>
        /// Trims the log in stages: it removes everything from the exit-code text on, then the
        /// divider lines, then everything from the first NUnit assert frame on, then surrounding
        /// whitespace, and finally a time-mark prefix on each line.
        /// </summary>
        string FilterTestLog(string log)
        {
            // Remove any external program exit code text at the end since we handle that separately.
            var pos = log.IndexOf("System.Exception: External program returned exit code 1.");
            if (pos != -1)
            {
                log = log.Substring(0, pos).TrimEnd("\r\n \t".ToCharArray());
            }

            // For readability we don't want this divider line showing up in the log:
            log = log.Replace("================================================================================","");

            // Same with this, this shows the log does not contain stack trace information itself, this is always appended by NUnit after all text logged by the test:
            pos = log.IndexOf("   at NUnit.Framework.Assert");
            if (pos != -1)
            {
                log = log.Substring(0, pos).TrimEnd("\r\n \t".ToCharArray());
            }

            log = log.Trim("\r\n\t ".ToCharArray());

            var sb = new StringBuilder();
            var arrayLines = log.Split('\n');
            foreach(string lineOrg in arrayLines)
            {
                // A line longer than 25 characters with a colon at index 23 is treated as starting
                // with a time mark like the one ParseTimeMark reads, followed by ': ', so its
                // first 25 characters are dropped. All other lines are kept whole.
                if(lineOrg.Length > 25 && lineOrg[23] == ':')
                {
                    var line = lineOrg.Substring(25);
                    sb.AppendLine(line);
                }
                else
                {
                    sb.AppendLine(lineOrg);
                }
            }
            return sb.ToString();
        }
    }
}
