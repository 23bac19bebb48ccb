/*
 * Recognizes marker lines in test runner output. Lines with @>> open an element and lines with @<<
 * close one. Element markers hold a five-digit id, a three-letter type tag and a name ending at
 * the next @, each field after a one-character separator; result lines add the status after @:.
 * Summary and stop-by-user lines are detected by two substrings appearing anywhere in the line.
 */
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.TestsRunnerUI.Base.Enums;
using BrimeTor.TestsRunnerUI.TreeOverview;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace BrimeTor.TestsRunnerUI.FileIO
{
    public static class OutputFileParser
    {
        private const string auxiliaryTag = "AUX";
        private const string groupTag = "GRP";
        private const string testTag = "TST";

        public static bool TryParseTextLineForStopByUserStart(string line)
        {
            // Both substrings are searched independently, in any order or position.
            return line.Contains("@>>") && line.Contains("StopByUser@");
        }

        public static bool TryParseTextLineForSummaryEnd(string line)
        {
            return line.Contains("@<<") && line.Contains("TestsSummary@");
        }

        public static bool TryParseTextLineForSummaryStart(string line)
        {
            return line.Contains("@>>") && line.Contains("TestsSummary@");
        }

        public static bool TryParseTextLineForTestElementStart(string line, out TestElementIdentifier testIdentifier)
        {
            if (line.Contains("@>>"))
            {
                int tagStringPosition = line.IndexOf("@>>", StringComparison.CurrentCulture);

                // Fixed offsets from the first @>>: id at +3 to +7, type at +9 to +11, name from
                // +13. Example: @>>00042:TST:Login@ gives id 42, type Test and name Login, which
                // ends at the @ found at index 18. The separator characters are skipped without
                // being checked.
                int testIdPosition = tagStringPosition + 3;
                int idLength = 5;
                int lastIdPosition = testIdPosition + idLength;
                int typeLength = 3;
                int typeTagPosition = lastIdPosition + 1;

                int lastTypePosition = typeTagPosition + typeLength;
                int nameTagPosition = lastTypePosition + 1;

                int closingTagStringPosition = line.IndexOf("@", testIdPosition, StringComparison.CurrentCulture);

                // A non-numeric id, a line too short for the fields, or no closing @ makes Parse
                // or Substring throw instead of returning false.
                int id = int.Parse(line.Substring(testIdPosition, idLength));
                string typeTag = line.Substring(typeTagPosition, typeLength);
                string name = line.Substring(nameTagPosition, closingTagStringPosition - nameTagPosition);

                testIdentifier = new TestElementIdentifier(name, id, ConvertTagToElementType(typeTag), false);

                return true;
            }
            else
            {
                // When the line has no marker, the out value is an Unknown identifier with an
                // empty name and id 0.
                testIdentifier = new TestElementIdentifier(string.Empty, 0, TestElementType.Unknown, false);
            }

            return false;
        }

        public static bool TryParseTextLineForTestElementEnd(string line, out TestElementIdentifier testIdentifier)
        {
            // Same fixed layout as the start marker, after @<<; result lines also contain @<< and
            // match here too.
            if (line.Contains("@<<"))
            {
                int tagStringPosition = line.IndexOf("@<<", StringComparison.CurrentCulture);

                int testIdPosition = tagStringPosition + 3;
                int idLength = 5;
                int lastIdPosition = testIdPosition + idLength;
                int typeLength = 3;
                int typeTagPosition = lastIdPosition + 1;

                int lastTypePosition = typeTagPosition + typeLength;
                int nameTagPosition = lastTypePosition + 1;

                int closingTagStringPosition = line.IndexOf("@", testIdPosition, StringComparison.CurrentCulture);

                int id = int.Parse(line.Substring(testIdPosition, idLength));
                string typeTag = line.Substring(typeTagPosition, typeLength);
                string name = line.Substring(nameTagPosition, closingTagStringPosition - nameTagPosition);

                testIdentifier = new TestElementIdentifier(name, id, ConvertTagToElementType(typeTag), false);

                return true;
            }
            else
            {
                testIdentifier = new TestElementIdentifier(string.Empty, 0, TestElementType.Unknown, false);
            }

            return false;
        }

        private static TestElementType ConvertTagToElementType(string typeTag)
        {
            // Exact, case-sensitive match on the three-letter tag; any other tag gives Unknown.
            if (typeTag == auxiliaryTag)
            {
                return TestElementType.Auxiliary;
            }
            else if (typeTag == groupTag)
            {
                return TestElementType.Group;
            }
            else if (typeTag == testTag)
            {
                return TestElementType.Test;
            }
            else
            {
                return TestElementType.Unknown;
            }
        }

        public static bool TryParseTextLineForTestElementResult(string line, out KeyValuePair<TestElementIdentifier, TestElementStatus>? testResult)
        {
            if (line.Contains("@<<"))
            {
                // Groups: 1 is the id digits, 2 the type tag, 3 the name, 4 the status word after
                // @:. Example: @<<00042:TST:Login@:Failed gives id 42, type Test, name Login and
                // status text Failed. An end marker without @: does not match, so the method
                // returns false with a null result.
                var regex = new Regex("@<<(\\d*):(\\w*):(\\w*)@:(\\w*)", RegexOptions.Compiled);
                var match = regex.Match(line);

                if (match.Success)
                {
                    // \d* also matches no digits, in which case int.Parse throws.
                    int id = int.Parse(match.Groups[1].Value);
                    string name = match.Groups[3].Value;
                    var type = ConvertTagToElementType(match.Groups[2].Value);
                    var state = ParseTestState(match.Groups[4].Value);

                    testResult = new KeyValuePair<TestElementIdentifier, TestElementStatus>(new TestElementIdentifier(name, id, type, false), state);

                    return true;
                }
            }

            testResult = null;
            return false;
        }

        private static TestElementStatus ParseTestState(string text)
        {
            // Parsing ignores case; text that does not parse yields the enum's default value.
            if (Enum.TryParse(text, true, out TestElementStatus state))
            {
                return state;
            }
            else
            {
                return default(TestElementStatus);
            }
        }
    }
}
