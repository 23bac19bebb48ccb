/*
 * Turns the test data of all systems into the text of one report.
 */
namespace BrimeTor.TestsReporter.Generators
{
    using BrimeTor.TestsReporter.Model;
    using System.Collections.Generic;

    public interface IReportGenerator
    {
        string GenerateReport(List<SystemData> systems);
    }
}
