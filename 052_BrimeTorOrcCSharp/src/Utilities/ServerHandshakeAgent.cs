using System.Threading;
using BrimeTor.Common.CSharp;
using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.Orc.Interfaces.CSharp;
using BrimeTor.FramedTransport.CSharp;

namespace BrimeTor.Orc.CSharp.Utilities
{
    /// <summary>
    /// Runs a three-way message handshake on the server side in order to create or rejoin an ORC session.
    /// </summary>
    internal class ServerHandshakeAgent : HandshakeAgent, IServerHandshakeAgent
    {
        /// <summary>
        /// Performs the ORC session handshake procedure on this server endpoint.
        /// </summary>
        /// <param name="sessionJoinAgent">
        /// Object that is capable of executing the client endpoint's join to the session.
        /// </param>
        /// <param name="handshakeEnvironment">The parameters of the established ORC session.</param>
        public void PerformHandshake(ISessionJoinAgent sessionJoinAgent, ServerHandshakeEnvironment handshakeEnvironment)
        {
            // The sentry is started before the first receive so that a client that stays silent is
            // also bounded by the timeout.
            var timeoutSentry = new TimeoutSentry(handshakeEnvironment);
            timeoutSentry.Start();

            // Determine what the client wants to do
            try
            {
                // The first message must be a session inquiry; anything else ends the handshake
                // with SessionJoinException.
                Message message = ReceiveMessageCarefully(handshakeEnvironment.Socket);
                if (message.Type != MessageType.SessionInquiry)
                {
                    string errorMessage = "Unexpected message (" + message.Type.ToString() +
                        ") was received instead of \"Session inquiry\" message.";
                    throw new SessionJoinException(errorMessage);
                }

                // Tell the client what our ORC session status is
                var sessionOfferMessage = new SessionOfferMessage
                {
                    OfferedSessionId = handshakeEnvironment.OfferedSessionId
                };
                SendMessageCarefully(sessionOfferMessage, handshakeEnvironment.Socket);

                // Now see what ORC session the client wants to join
                message = ReceiveMessageCarefully(handshakeEnvironment.Socket);
                if (message.Type != MessageType.SessionJoinRequest)
                {
                    string errorMessage = "Unexpected message (" + message.Type.ToString() +
                        ") was received instead of \"Session join request\" message.";
                    throw new SessionJoinException(errorMessage);
                }

                // The type check above guarantees that this cast succeeds.
                var sessionJoinRequestMessage = message as SessionJoinRequestMessage;
                handshakeEnvironment.DesiredSessionId = sessionJoinRequestMessage.DesiredSessionId;
                // The session counts as new only when the client asks for exactly the id that was
                // offered; any other id means a rejoin.
                handshakeEnvironment.IsNewSession =
                    handshakeEnvironment.DesiredSessionId == handshakeEnvironment.OfferedSessionId;

                // Stopped only after both client messages have arrived; the later join and
                // response steps run without a timeout.
                timeoutSentry.Stop();
            }
            catch (FrameSocketException)
            {
                // When the sentry disconnects the socket, the blocked receive fails with
                // FrameSocketException, which is turned here into a timeout-specific join error.
                // Other socket failures are rethrown unchanged.
                if (timeoutSentry.HasTimeoutExpired)
                {
                    string errorMessage = "Session handshake failed because its timeout of " +
                        handshakeEnvironment.Timeout.ToString() + " milliseconds has expired.";
                    throw new SessionJoinException(errorMessage);
                }

                throw;
            }

            // Join the client to the specified ORC session and confirm the join operation to the client
            try
            {
                sessionJoinAgent.PrepareForSessionJoin(handshakeEnvironment);

                // The assigned id is always the desired one; a client asking for an unknown
                // session is expected to be refused by PrepareForSessionJoin throwing
                // SessionJoinException.
                handshakeEnvironment.AssignedSessionId = handshakeEnvironment.DesiredSessionId;
                var sessionJoinResponseMessage = new SessionJoinResponseMessage
                {
                    AssignedSessionId = handshakeEnvironment.AssignedSessionId
                };
                // The response is sent before FinishSessionJoin, so a failure there still reaches
                // the client as a session error after the response.
                SendMessageCarefully(sessionJoinResponseMessage, handshakeEnvironment.Socket);

                sessionJoinAgent.FinishSessionJoin(handshakeEnvironment);
            }
            catch (SessionJoinException)
            {
                var sessionErrorMessage = new SessionErrorMessage {
                    ErrorCode = ApiErrorCode.SessionHandshakeError
                };
                // The client is told the join failed before the connection goes away, so it can
                // tell a refusal from a dropped link.
                SendMessageCarefully(sessionErrorMessage, handshakeEnvironment.Socket);

                // Let the client endpoint close its side of the connection
                const int delayInMilliseconds = 100;
                // This blocks the calling thread for the delay before the server side disconnects.
                DisconnectSocketAfterDelay(handshakeEnvironment.Socket, delayInMilliseconds);

                // Let the caller know that the session could not be joined here
                throw;
            }
        }

        protected override CommunicationSide GetCommunicationSide()
        {
            return CommunicationSide.Server;
        }

        private void DisconnectSocketAfterDelay(IFrameSocket socket, int delayInMilliseconds)
        {
            Thread.Sleep(delayInMilliseconds);
            socket.Disconnect();
        }

        /// <summary>
        /// Watches the handshake from a background thread and disconnects the socket if Stop is not
        /// called within the timeout.
        /// </summary>
        private class TimeoutSentry
        {
            private readonly ServerHandshakeEnvironment handshakeEnvironment;
            private readonly Thread timeoutThread;
            private readonly ManualResetEvent sentryWithdrawn;

            public TimeoutSentry(ServerHandshakeEnvironment handshakeEnvironment)
            {
                this.handshakeEnvironment = handshakeEnvironment;
                // A background thread, so a pending timeout never keeps the process alive.
                timeoutThread = new Thread(RunTimeoutCheck)
                {
                    IsBackground = true,
                    Name = nameof(ServerHandshakeAgent) + ".TimeoutThread"
                };

                sentryWithdrawn = new ManualResetEvent(initialState: false);
            }

            public bool HasTimeoutExpired { get; private set; }

            public void Start()
            {
                // With no timeout the thread is never started, so HasTimeoutExpired stays false.
                if (!handshakeEnvironment.Timeout.HasValue)
                {
                    return;
                }

                timeoutThread.Start();
            }

            public void Stop()
            {
                sentryWithdrawn.Set();
            }

            private void RunTimeoutCheck()
            {
                if (!handshakeEnvironment.Timeout.HasValue)
                {
                    return;
                }

                // WaitOne returns false only when the full timeout passes without Stop setting the
                // event.
                HasTimeoutExpired = !sentryWithdrawn.WaitOne(handshakeEnvironment.Timeout.Value);
                if (HasTimeoutExpired)
                {
                    // Disconnecting unblocks any pending receive on the handshake thread, which
                    // then sees the expired flag.
                    handshakeEnvironment.Socket.Disconnect();
                }
            }
        }
    }
}
