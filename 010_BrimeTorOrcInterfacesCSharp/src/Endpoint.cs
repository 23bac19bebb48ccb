/*
 * Defines the contracts for the two sides of a connection. A client endpoint connects to one
 * server and can both perform calls and handle streams. A server endpoint is started and stopped,
 * tracks its client sessions, raises an event when one stops, and handles streams but not calls.
 * Failures can be reported as EndpointException tagged with a cause.
 */
using BrimeTor.Common.CSharp;
using System;
using System.Collections.Generic;

namespace BrimeTor.Orc.Interfaces.CSharp
{
    public interface IEndpoint
    {
        EndpointState State { get; }
    }

    public enum EndpointState
    {
        Idle    = 0,
        Running = 1,
        Stopped = 2,
    }

    /// <summary>
    /// Cause carried by EndpointException; Unknown is the zero default.
    /// </summary>
    public enum EndpointExceptionCause
    {
        Unknown          = 0,
        State            = 1,
        Configuration    = 2,
        L4Networking     = 4,
        L5Networking     = 5,
    }

    public interface IClientEndpoint: IEndpoint, ICallEngine, IStreamEngine
    {
        void                         Connect(TransportEndpointDefinition serverTransportEndpoint);
        void                         Disconnect();
        TransportEndpointDefinition  ServerHost { get; }
        bool                         IsRunning();
    }

    public interface IServerEndpoint: IEndpoint, IStreamEngine
    {
        int                  NumberOfActiveClients    { get; }
        IEnumerable<string>  ActiveClientsSessionId   { get; }

        void                 Start();
        void                 Stop();
        void                 DropConnections();

        event EventHandler   ClientSessionStopped;
    }
}

namespace BrimeTor.Orc.Interfaces.CSharp.Exceptions
{
    public class EndpointException : Exception
    {
        #region Construction
        /// <summary>
        /// Both constructors require a cause, and it cannot be changed afterwards.
        /// </summary>
        public EndpointException(string message, EndpointExceptionCause cause)
            : base(message)
        {
            this.Cause = cause;
        }

        public EndpointException(string message, EndpointExceptionCause cause, Exception innerException)
            : base(message, innerException)
        {
            this.Cause = cause;
        }
        #endregion
        #region Properties
        public EndpointExceptionCause Cause { get; private set; }
        #endregion
    }
}
