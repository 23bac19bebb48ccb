using System;
using System.Net.Sockets;

using BrimeTor.Orc.CSharp.Exceptions;
using BrimeTor.Orc.CSharp.Messages;
using BrimeTor.FramedTransport.CSharp;

using BrimeTor.Common.CSharp;
using BrimeTor.Orc.Interfaces.CSharp;


namespace BrimeTor.Orc.CSharp.Utilities
{
    /// <summary>Implementation of an agent that performs handshake for client.</summary>
    internal class ClientHandshakeAgent : HandshakeAgent, IClientHandshakeAgent
    {
        /// <summary>Implementation of method that performs the handshake.</summary>
        public void PerformHandshake(ISessionJoinAgent sessionJoinAgent, ClientHandshakeEnvironment handshakeEnvironment)
        {
            Message incomingMessage;

            // Send session join request
            SessionInquiryMessage initMessage = new SessionInquiryMessage();
            // The handshake order is inquiry, offer, join request, join response. A wrong reply at
            // either receive ends it with SessionJoinException.
            this.SendMessageCarefully(initMessage, handshakeEnvironment.Socket);

            // Receive session join offer
            incomingMessage = this.ReceiveMessageCarefully(handshakeEnvironment.Socket);

            // Check if we got a session error message
            if (incomingMessage.Type == MessageType.SessionError) {
                // HandleSessionError always throws, so a session error never reaches the type
                // check below.
                HandleSessionError(incomingMessage as SessionErrorMessage);
            } 
            // Check if we received correct message
            if (incomingMessage.Type != MessageType.SessionOffer) {
                throw new SessionJoinException("Unexpected message (" + incomingMessage.Type.ToString() + ") was received instead of \"Session offer\" message.");
            }
            SessionOfferMessage sessionOfferMessage = incomingMessage as SessionOfferMessage;

            // If session is new, use offered session ID
            if (handshakeEnvironment.IsNewSession) {
                // The offered ID is used only for a new session. When rejoining, the offer's ID is
                // ignored.
                handshakeEnvironment.UseOfferedSessionId(sessionOfferMessage.OfferedSessionId);
            }

            // Runs after the offer and before the join request. If it throws, no join request is
            // sent.
            sessionJoinAgent.PrepareForSessionJoin(handshakeEnvironment);

            // Examine the message and take action
            SessionJoinRequestMessage sessionJoinRequest = new SessionJoinRequestMessage() {
                DesiredSessionId = handshakeEnvironment.DesiredSessionId
            };
            this.SendMessageCarefully(sessionJoinRequest, handshakeEnvironment.Socket);

            // Receive session join response
            incomingMessage = this.ReceiveMessageCarefully(handshakeEnvironment.Socket);
            // Check if we got a session error message
            if (incomingMessage.Type == MessageType.SessionError) {
                HandleSessionError(incomingMessage as SessionErrorMessage);
            } 
            // Check if we received correct message
            if (incomingMessage.Type != MessageType.SessionJoinResponse) {
                throw new SessionJoinException("Unexpected message (" + incomingMessage.Type.ToString() + ") was received instead of \"Session join response\" message.");
            }
            SessionJoinResponseMessage sessionJoinResponse = incomingMessage as SessionJoinResponseMessage;

            // Stored before validation, so a mismatching ID stays in the environment after the
            // exception.
            handshakeEnvironment.AssignedSessionId = sessionJoinResponse.AssignedSessionId;

            bool validResponse;
            if (handshakeEnvironment.IsNewSession) {
                // In both branches the assigned ID must equal the requested ID exactly.
                validResponse = handshakeEnvironment.AssignedSessionId == handshakeEnvironment.DesiredSessionId;
            } else {
                validResponse = handshakeEnvironment.AssignedSessionId == handshakeEnvironment.DesiredSessionId;
            }
            if (!validResponse)
                throw new SessionJoinException("Session join response could not be processed properly.");

            // Reached only after a matching response. Any earlier failure leaves the join
            // unfinished.
            sessionJoinAgent.FinishSessionJoin(handshakeEnvironment);
        }

        /// <summary>Implementation of property that indicates the communication side.</summary>
        protected override CommunicationSide GetCommunicationSide()
        {
            return CommunicationSide.Client;
        }
    }
}
