/*
 * Adds to stream tracking a queue of streams waiting for a control operation, plus cleanup and
 * removal of all streams of one session.
 */
using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp
{
    internal interface IServerStreamManager : IStreamManager
    {
        bool IsStreamWaitingForControlOperation { get; }
        void EnqueueStreamForControlOperation(Stream stream);
        Stream GetNextStreamForControlOperation();
        void CleanUpStreams();
        void StopTrackingStreamsForSession(string sessionId);
    }
}
