/*
 * Builds CSV text with one line per test, with systems in list order. The test name, system label,
 * result name and log are joined by semicolons inside one pair of double quotes per line.
 */
namespace BrimeTor.TestsReporter.Generators
{
    using BrimeTor.TestsReporter.Model;
    using System;
    using System.Collections.Generic;
    using System.Text;

    public class ReportGeneratorCsv : IReportGenerator
    {
        public string GenerateReport(List<SystemData> systems)
        {
            var sb = new StringBuilder(20000);

            foreach (var system in systems)
            {
                foreach (var test in system.Tests)
                {
                    // Quotes in the log become apostrophes and line breaks become semicolons, so
                    // each test stays on one quoted line.
                    sb.AppendLine("\"" + test.Name + ";" + system.NameWithVersion + ";" + Enum.GetName(typeof(TestResult), test.Result) + ";" +
                                  test.Log.Replace("\"","'").Replace("\n", ";").Replace("\r", "") + "\"");
                }
            }

            return sb.ToString();
        }
    }
}
