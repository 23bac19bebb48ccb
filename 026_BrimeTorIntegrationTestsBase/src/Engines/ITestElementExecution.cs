/*
 * Contract for anything the runner can execute. It exposes the element's name, eligibility, skip
 * preference and status, and offers Run or three ways to record an outcome without a normal run.
 */
using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Tools;
using System.Runtime.CompilerServices;
using BrimeTor.IntegrationTests.Base;
using BrimeTor.IntegrationTests.Base.Engines;
using BrimeTor.IntegrationTests.Base.Configuration.Tree;

namespace BrimeTor.IntegrationTests.Base.Engines
{
    public interface ITestElementExecution
    {
        string Name { get; }
        bool IsEligible { get; }
        bool SkipSilently { get; }
        TestElementStatus Status { get; }
        void Run();
        void Skip();
        void ConsiderNotEligible();
        void ConsiderFailed();
    }
}
