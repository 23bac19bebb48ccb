/*
 * Session manager that both dispatches and handles messages, and exposes session id, state and
 * last shutdown reason. It raises StateChanged, prepares a new or recovered session join, then
 * binds a frame socket in FinishSessionJoin.
 */
using System;
using BrimeTor.FramedTransport.CSharp;

namespace BrimeTor.Orc.CSharp
{
    internal interface ISessionManager : IMessageDispatcher, IMessageHandler
    {
        string SessionId { get; }
        SessionManagerState State { get; }
        SessionManagerShutdownReason LastShutdownReason { get; }

        event EventHandler<SessionManagerStateChangeEventArgs> StateChanged;

        void PrepareForNewSessionJoin(string newSessionId);
        void PrepareForRecoveredSessionJoin();
        void FinishSessionJoin(IFrameSocket socket);
        void EndSession();
        void DropConnections();
    }
}
