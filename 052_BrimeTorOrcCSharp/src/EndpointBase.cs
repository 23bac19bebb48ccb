/*
 * Base for endpoints that take part in session joins and handle received messages. It holds three
 * things its subclasses share: a lock object, an endpoint state that starts as Idle, and a message
 * sequence number generator. Subclasses supply the two join steps and the message handling. The
 * base class itself never takes stateLock; code that changes state is left to the subclasses.
 */
using System.Collections.Concurrent;
using BrimeTor.Common.CSharp;
using BrimeTor.Common.CSharp.Utilities;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.Interfaces.CSharp;

namespace BrimeTor.Orc.CSharp
{
    internal abstract class EndpointBase : ISessionJoinAgent, IMessageHandler
    {
        // The lock to protect the session status
        protected readonly object stateLock;
        // The initial state of the serial server is the dormant one (it is not running yet)
        protected EndpointState state;

        // Transport related members:
        // Messages...
        protected readonly SequenceNumberGenerator messageSequenceNumberGenerator;

        // -----------------------------------------------------------------------------------------
        // Constructor
        // -----------------------------------------------------------------------------------------
        protected EndpointBase(CommunicationSide communicationSide)
        {
            CommunicationSide = communicationSide;

            // A dedicated object is the monitor for state, so locking it never involves the
            // endpoint instance itself.
            stateLock = new object();
            state = EndpointState.Idle;

            // Each endpoint gets its own generator, so message sequence numbers are counted apart
            // from other endpoints.
            messageSequenceNumberGenerator = new SequenceNumberGenerator();
        }

        // -----------------------------------------------------------------------------------------
        // Properties
        // -----------------------------------------------------------------------------------------

        public CommunicationSide CommunicationSide { get; private set; }
        /// <summary>
        /// Reads the field directly without taking stateLock, so a caller sees whatever value was
        /// last written.
        /// </summary>
        public EndpointState State { get { return state; } }

        /// <summary>
        /// The logger is looked up on every access rather than cached, so it follows whatever
        /// Logging.Loggers holds for LogDomain.Core at that moment.
        /// </summary>
        protected ILogger Logger { get { return Logging.Loggers[LogDomain.Core]; } }

        // -----------------------------------------------------------------------------------------
        // Methods
        // -----------------------------------------------------------------------------------------

        public abstract void PrepareForSessionJoin(HandshakeEnvironment handshakeEnvironment);
        
        /// <summary>
        /// Second step of a join, following PrepareForSessionJoin; each subclass decides what it
        /// does with the HandshakeEnvironment.
        /// </summary>
        public abstract void FinishSessionJoin(HandshakeEnvironment handshakeEnvironment);
        
        /// <summary>
        /// Returns a bool whose meaning for true or false is left to each subclass.
        /// </summary>
        public abstract bool HandleReceivedMessage(Message message);
    }
}
