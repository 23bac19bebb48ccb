/*
 * Writes an HTML page with one table: a header row naming each system, then one row per distinct
 * "Group.Name" found in any system, with one cell per system. CreateCell fills a cell from a test,
 * after the memo parser has added that test's memo, and an empty Cell stands in where a system
 * lacks the test. The CSS class names in the style block match the names of TestResult and
 * ResultTrend values, which CreateCell writes into each cell's class. The memo parser is
 * initialized once, before any cell is made.
 */
namespace BrimeTor.TestsReporter.Generators
{
    using BrimeTor.TestsReporter.Model;
    using BrimeTor.TestsReporter.Parsers;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Text;

    /// <summary>
    /// One table with a row per test ("Group.Name") and a column per system. A cell shows the result,
    /// or the duration when profiling, with its trend and memo; the log is the cell's tooltip.
    /// </summary>
    public class ReportGeneratorHtml : IReportGenerator
    {
        public string GenerateReport(List<SystemData> systems)
        {
            var memoParser = new TestMemoParser();
            memoParser.Initialize(Program.Options.MemoFilePaths);

            var sb = new StringBuilder(20000);
            sb.AppendLine("<html><head><meta charset=\"utf-8\"><title>Test summary</title><style>");
            sb.AppendLine("td { border: 1px solid gray; } .Passed { background: #8f8; } .Failed, .FailedBad, .ServerCrash { background: #f88; } " +
                          ".Skipped, .NotImplemented { background: #ddd; } .Worsening { font-weight: bold; } .Improving { font-style: italic; }");
            sb.AppendLine("</style></head><body>");
            if (Program.Options.PathInstaller != null)
            {
                sb.AppendLine("<p>Installer: " + WebUtility.HtmlEncode(Program.Options.PathInstaller) + "</p>");
            }

            sb.Append("<table><tr><th>Test</th>");
            foreach (var system in systems)
            {
                // Initialization failure wins over execution failure, so a system with both flags
                // shows only " (initialization failed)".
                var state = system.TestsInitializationFailed ? " (initialization failed)" : (system.TestsExecutionFailed ? " (execution failed)" : "");
                sb.Append("<th>" + WebUtility.HtmlEncode(system.NameWithVersion + state) + "</th>");
            }
            sb.AppendLine("</tr>");

            // Distinct keeps first-seen order, so rows follow the order of the systems, then the
            // order of their tests; a test present only in a later system is added after the
            // earlier systems' rows.
            foreach (var row in systems.SelectMany(s => s.Tests).Select(t => t.Group + "." + t.Name).Distinct())
            {
                sb.Append("<tr><td>" + WebUtility.HtmlEncode(row) + "</td>");
                foreach (var system in systems)
                {
                    // If a system has two tests with the same group and name, only the first fills
                    // the cell.
                    var test = system.Tests.FirstOrDefault(t => t.Group + "." + t.Name == row);
                    var cell = test == null ? new Cell() : CreateCell(system, test, memoParser);
                    // Tooltip is encoded here, but Text is not, because CreateCell has already
                    // encoded its parts and added its own markup for the memo.
                    sb.Append("<td class=\"" + cell.CssClass + "\" title=\"" + WebUtility.HtmlEncode(cell.Tooltip) + "\">" + cell.Text + "</td>");
                }
                sb.AppendLine("</tr>");
            }

            sb.AppendLine("</table></body></html>");
            return sb.ToString();
        }

        /// <summary>
        /// FillTestMemo runs first because Memo is read at the end of this method.
        /// </summary>
        Cell CreateCell(SystemData system, TestData test, TestMemoParser memoParser)
        {
            memoParser.FillTestMemo(system, test);

            var cell = new Cell();
            // For example, Result Failed and Trend Worsening give class "Failed Worsening", so the
            // cell is red and bold; Trend Unchanged adds a class that no style uses.
            cell.CssClass = test.Result + " " + test.Trend;
            cell.Tooltip = test.Log;
            // The duration is shown only when profiling is on and the test has one; otherwise the
            // result's enum name, such as "Passed".
            var text = Program.Options.Profiling && test.Duration != null ? test.Duration.ToString() : Enum.GetName(typeof(TestResult), test.Result);
            // With Trend Improving, "Passed" becomes "Passed (Improving)"; an Unchanged trend adds
            // nothing.
            cell.Text = WebUtility.HtmlEncode(test.Trend == ResultTrend.Unchanged ? text : text + " (" + test.Trend + ")");
            if (test.Memo.Length > 0)
            {
                cell.Text += "<br/><i>" + WebUtility.HtmlEncode(test.Memo) + "</i>";
            }
            return cell;
        }
    }
}
