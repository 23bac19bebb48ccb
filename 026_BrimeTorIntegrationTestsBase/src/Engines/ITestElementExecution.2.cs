/*
 * Declares a runnable test element: its name, status and eligibility, and operations to run it,
 * skip it or mark it ineligible or failed.
 */
using BrimeTor.IntegrationTests.Base.Model;

namespace BrimeTor.IntegrationTests.Base.Engines
{
    public interface ITestElementExecution
    {
        string Name { get; }
        TestElementStatus Status { get; }
        bool IsEligible { get; }
        bool SkipSilently { get; }

        void Run();
        void Skip();
        void ConsiderNotEligible();
        void ConsiderFailed();
    }
}
