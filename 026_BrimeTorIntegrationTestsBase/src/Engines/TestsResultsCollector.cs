using System.Collections.Generic;

using BrimeTor.IntegrationTests.Base.Model;
using BrimeTor.IntegrationTests.Base.Other;

namespace BrimeTor.IntegrationTests.Base.Engines;

/// <summary>
///     This class is responsible for collecting test results.
/// </summary>
internal class TestsResultsCollector
{
    /// <summary>
    /// Keyed by assembly file name, which for tests is the module name of the test's runtime type,
    /// so both overloads must agree on that name for results to land in the same entry.
    /// </summary>
    private readonly Dictionary<string, AssemblyTestsResults> assemblyTestsResults;

    private readonly TestsStatistics globalTestStatistics;

    /// <summary>
    ///     Creates a tests result collector.
    /// </summary>
    public TestsResultsCollector()
    {
        globalTestStatistics = new TestsStatistics();
        assemblyTestsResults = new Dictionary<string, AssemblyTestsResults>();
    }

    /// <summary>
    ///     Registers a test.
    /// </summary>
    /// <param name="test">A test.</param>
    public void RegisterTest(ITestElementExecution test)
    {
        // Uses the module name of the concrete test type, not of this base library, so tests group
        // by the assembly that defines them.
        var assemblyName = test.GetType().Module.Name;
        RegisterTest(assemblyName);
    }

    /// <summary>
    ///     Registers a test.
    /// </summary>
    /// <param name="assemblyFileName">An assembly file name.</param>
    public void RegisterTest(string assemblyFileName)
    {
        // The first registration for a name creates its entry; later ones only add to the counts.
        if (!assemblyTestsResults.ContainsKey(assemblyFileName))
        {
            assemblyTestsResults.Add(assemblyFileName, new AssemblyTestsResults(assemblyFileName));
        }

        assemblyTestsResults[assemblyFileName].RegisterTest();
        // Every registration counts globally as well, so the global total is the sum over all
        // assemblies.
        globalTestStatistics.AddTest();
    }

    /// <summary>
    ///     Updates a test state.
    /// </summary>
    /// <param name="test">A test.</param>
    public void UpdateTestState(ITestElementExecution test)
    {
        var assemblyName = test.GetType().Module.Name;
        // A test whose assembly was never registered still counts globally but is skipped per
        // assembly.
        if (assemblyTestsResults.TryGetValue(assemblyName, out var assemblyTestResult))
        {
            assemblyTestResult.UpdateTestResult(test);
        }

        globalTestStatistics.AddTestResult(test);
    }

    /// <summary>
    ///     Updates a test result.
    /// </summary>
    /// <param name="assemblyFileName">An assembly file name.</param>
    /// <param name="status">A test element status.</param>
    public void UpdateTestResult(string assemblyFileName, TestElementStatus status)
    {
        // Unlike the test-object overload, this one creates a missing entry, so a result can
        // arrive before any registration.
        if (!assemblyTestsResults.ContainsKey(assemblyFileName))
        {
            assemblyTestsResults.Add(assemblyFileName, new AssemblyTestsResults(assemblyFileName));
        }

        assemblyTestsResults[assemblyFileName].UpdateTestResult(status);
        globalTestStatistics.AddTestResult(status);
    }

    /// <summary>
    ///     Records a start time now.
    /// </summary>
    public void RecordStartTimeNow()
    {
        globalTestStatistics.RecordStartTimeNow();
    }

    /// <summary>
    ///     Records an end time now.
    /// </summary>
    public void RecordEndTimeNow()
    {
        globalTestStatistics.RecordEndTimeNow();
    }

    /// <summary>
    ///     Records an assembly start time now.
    /// </summary>
    /// <param name="assemblyFileName">An assembly file name.</param>
    public void RecordAssemblyStartTimeNow(string assemblyFileName)
    {
        // Unknown assembly names are ignored, so timings are only kept for registered assemblies.
        if (assemblyTestsResults.TryGetValue(assemblyFileName, out var assemblyTestsResult))
        {
            assemblyTestsResult.RecordStartTimeNow();
        }
    }

    /// <summary>
    ///     Records an assembly end time now.
    /// </summary>
    /// <param name="assemblyFileName">An assembly file name.</param>
    public void RecordAssemblyEndTimeNow(string assemblyFileName)
    {
        if (assemblyTestsResults.TryGetValue(assemblyFileName, out var assemblyTestsResult))
        {
            assemblyTestsResult.RecordEndTimeNow();
        }
    }

    /// <summary>
    ///     Gets a global tests statistics.
    /// </summary>
    /// <returns>A tests statistics.</returns>
    public TestsStatistics GetGlobalTestsStatistics()
    {
        return globalTestStatistics;
    }

    /// <summary>
    ///     Gets an assembly tests statistics.
    /// </summary>
    /// <param name="assemblyFileName">An assembly file name.</param>
    /// <returns>A tests statistics.</returns>
    public TestsStatistics GetAssemblyTestsStatistics(string assemblyFileName)
    {
        if (!assemblyTestsResults.TryGetValue(assemblyFileName, out var assemblyTestsResult))
        {
            // Null means the assembly was never registered or updated; callers must check for it.
            return null;
        }

        return assemblyTestsResult.TestStatistics;
    }

    /// <summary>
    ///     Checks whether all tests are finished.
    /// </summary>
    /// <returns>True if all tests are finished, false otherwise.</returns>
    public bool AreAllTestsFinished()
    {
        // With no assemblies registered this is true, since no entry can clear the flag.
        var result = true;
        foreach (var assemblyTestResult in assemblyTestsResults.Values)
        {
            // Uses non-short-circuit AND, so every assembly is checked even after one is
            // unfinished.
            result &= assemblyTestResult.TestStatistics.AllTestsFinished();
        }

        return result;
    }
}
