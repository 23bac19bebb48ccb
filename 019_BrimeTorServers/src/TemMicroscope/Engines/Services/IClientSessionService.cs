/*
 * Reports counts of active clients and executed scripts, and offers waits tied to a session id,
 * each returning a bool.
 */
using BrimeTor.Common.CSharp.ServiceGraph;
using System.Threading;

namespace BrimeTor.Servers.TemMicroscope.Engines.Services
{
    public interface IClientSessionService : IService
    {
        int NumberOfActiveClients { get; }

        int NumberOfExecutedScripts { get; }

        bool WaitSessionAware(string sessionId, int seconds);

        /// <summary>
        /// The two out flags tell a timeout apart from the session ending; timeoutInSeconds is
        /// nullable.
        /// </summary>
        bool WaitForEventSessionAware(string sessionId, ManualResetEvent eventToWaitFor, int? timeoutInSeconds, out bool timeoutOccurred, out bool sessionEnded);

        bool WaitForConditionSessionAware(string sessionId, System.Predicate<int> predicate, int probingPeriodMs);
    }
}
