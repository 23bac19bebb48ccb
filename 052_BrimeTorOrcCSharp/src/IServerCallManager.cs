/*
 * Server-side call bookkeeping: track and untrack calls, queue them for processing and take the
 * next one, look one up by wide id, and drop finished calls, stale calls or a whole session's
 * calls.
 */
using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp
{
    internal interface IServerCallManager
    {
        bool IsCallWaitingForProcessing { get; }
        void StartTrackingCall(Call call);
        void StopTrackingCall(Call call);
        void EnqueueCallForProcessing(Call call);
        Call GetNextCallForProcessing();
        Call LookupCall(WideCallId wideCallId);
        void HandleCallFinishNotification(WideCallId wideCallId);
        void CleanUpCalls();
        void StopTrackingCallsForSession(string sessionId);
    }
}
